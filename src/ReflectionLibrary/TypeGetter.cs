using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ReflectionLibrary
{
    /// <summary>
    /// Asks which of several types derived from sourceType to take. output receives the raw text
    /// of a zero-based index into list, or null to take none.
    /// </summary>
    public delegate void TypeChoice(Type sourceType, List<Type> list, out object output);

    /// <summary>
    /// Finds in an assembly one class for each added base type and creates instances of it.
    /// </summary>
    public class TypeGetter
    {
        private readonly TypeChoice choice;
        private readonly Dictionary<Type, Type> foundTypes = new Dictionary<Type, Type>();

        /// <summary>
        /// choice is called when several types fit one base type.
        /// </summary>
        public TypeGetter(TypeChoice choice)
        {
            this.choice = choice;
        }

        /// <summary>
        /// Adds a base type to look for.
        /// </summary>
        public void AddType(Type type)
        {
            foundTypes[type] = null;
        }

        /// <summary>
        /// Takes, for each added type, the assembly's non-abstract class assignable to it. Where
        /// several fit, the choice delegate is asked until it names a valid index or gives null.
        /// </summary>
        public void Process(Assembly assembly)
        {
            foreach (Type sourceType in foundTypes.Keys.ToList())
            {
                List<Type> list = assembly.GetTypes()
                    .Where(type => type.IsClass && !type.IsAbstract && sourceType.IsAssignableFrom(type))
                    .ToList();
                foundTypes[sourceType] = list.Count > 1 ? Choose(sourceType, list) : list.FirstOrDefault();
            }
        }

        private Type Choose(Type sourceType, List<Type> list)
        {
            while (true)
            {
                choice(sourceType, list, out object output);
                if (output == null)
                {
                    return null;
                }
                if (int.TryParse(output.ToString(), out int index) && index >= 0 && index < list.Count)
                {
                    return list[index];
                }
            }
        }

        /// <summary>
        /// A new instance of the type taken for T, or null where none was taken.
        /// </summary>
        public T CreateInstance<T>() where T : class
        {
            foundTypes.TryGetValue(typeof(T), out Type type);
            return type == null ? null : (T)Activator.CreateInstance(type);
        }
    }
}
