/*
 * Checks how TypeGetter asks when two concrete classes, Circle and Square, derive from the
 * abstract Shape.
 */
using System;
using System.Collections.Generic;
using ReflectionLibrary;
using Xunit;

namespace HardOrEasy.Tests
{
    public abstract class Shape
    {
    }

    public class Circle : Shape
    {
    }

    public class Square : Shape
    {
    }

    public class TypeGetterTests
    {
        [Fact]
        public void SeveralTypesAskUntilValidIndexOrNull()
        {
            // "5" is out of range for two types, so the question repeats; "1" takes Square; null
            // answers the second Process call.
            var answers = new Queue<string>(new[] { "5", "1", null });
            var asked = new List<List<Type>>();
            var getter = new TypeGetter((Type sourceType, List<Type> list, out object output) =>
            {
                Assert.Equal(typeof(Shape), sourceType);
                asked.Add(list);
                output = answers.Dequeue();
            });
            getter.AddType(typeof(Shape));

            getter.Process(typeof(Shape).Assembly);
            Assert.Equal(2, asked.Count);
            Assert.Equal(new[] { typeof(Circle), typeof(Square) }, asked[0]);
            Assert.IsType<Square>(getter.CreateInstance<Shape>());

            // Processing again asks again, and the null answer leaves no type for Shape.
            getter.Process(typeof(Shape).Assembly);
            Assert.Null(getter.CreateInstance<Shape>());
        }
    }
}
