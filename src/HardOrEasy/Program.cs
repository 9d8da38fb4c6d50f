/*
 * Runs a console tool that reads an assembly path from the first line of settings.txt, loads that
 * assembly, and uses TypeGetter to find and create an IStateCalculator and a StateLoader from it.
 * The loader supplies the start WorldState. When the loader is a FileLoader whose file does not
 * exist, a dialog asks the user for a text file. ParallelProbabilityEstimator then runs on that
 * state with the calculator, and its callbacks write into Main's locals and redraw the console
 * through ShowInfo. The final series are written to ps.csv, fps.csv and ds.csv and then shown in
 * ResultForm.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ProbAstimator;
using ReflectionLibrary;

namespace HardOrEasy
{
    /// <summary>
    /// Keeps all run state as locals of Main, which the estimator callbacks share through closures.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Read relative to the working directory, and only its first line is used, as the assembly
        /// path.
        /// </summary>
        const string SETTINGS_FILE_NAME = "settings.txt";
        /// <summary>
        /// Minimum number of lines settings.txt must have; lines beyond the first are ignored.
        /// </summary>
        const int SETTINGS_COUNT = 1;

        /// <summary>
        /// Clears the console, then prints the iteration number, the remaining state count, one
        /// count line per type name and one probability line per type name. ds and ps may be null,
        /// as before the first iteration, and then every type shows 0. When they are not null they
        /// must be at least as long as typeNames. Probabilities are rounded to two decimals, so
        /// 0.456 shows as 0.46.
        /// </summary>
        static void ShowInfo(int iteration, int percent, string[] typeNames, 
            double[] ps, int[] ds, int restStateCount, int maxSymbols = 30)
        {
            Console.Clear();
            Console.WriteLine("Информация о текущем состоянии");
            Console.WriteLine("==============================");
            Console.WriteLine($"Номер итерации: {iteration}");
            Console.WriteLine($"Количество состояний: {restStateCount}");
            Console.WriteLine("==============================");
            Console.WriteLine("Отобранные состояния");
            Console.WriteLine("------------------------------");
            for (int i = 0; i < typeNames.Length; i++)
            {
                int count = ds != null ? ds[i] : 0;
                Console.WriteLine($"{typeNames[i]}: {count}");
            }
            Console.WriteLine("------------------------------");
            Console.WriteLine();
            Console.WriteLine("Вероятности");
            Console.WriteLine("------------------------------");
            for (int i = 0; i < typeNames.Length; i++)
            {
                double p = ps != null ? ps[i] : 0;
                Console.WriteLine($"{typeNames[i]}: {p.ToString("0.00")}");
            }
            Console.WriteLine("------------------------------");
            Console.WriteLine();
        }

        /// <summary>
        /// Lists each candidate type with its index and hands back the user's raw input line
        /// through output, without parsing it. Main passes this method to TypeGetter as its
        /// callback.
        /// </summary>
        private static void InputInteger(Type sourceType, List<Type> list, out object output)
        {
            Console.Clear();
            Console.WriteLine($"В сборке найдены несколько типов, производных от {sourceType.Name}.");
            Console.WriteLine("Введите число, соответствующее нужному типу из списка");
            for (int i = 0; i < list.Count; i++)
            {
                Type type = list[i];
                Console.WriteLine($"[{i}] {type.Name}");
            }
            output = Console.ReadLine();
        }

        /// <summary>
        /// OpenFileDialog and the result form need a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (!File.Exists(SETTINGS_FILE_NAME))
            {
                Console.WriteLine("Отсутствует файл settings.txt");
                Console.ReadKey();
                return;
            }
            string[] settings = File.ReadAllLines(SETTINGS_FILE_NAME);
            // An empty file gives zero lines and stops here, before settings[0] is read.
            if (settings.Length < SETTINGS_COUNT)
            {
                Console.WriteLine("В файле настроек слишком мало аргументов");
                Console.ReadKey();
                return;
            }
            string fileName = settings[0];
            Assembly loadLib = null;
            // The specific handlers come before the general one, which reports the exception
            // message for any other load failure.
            try
            {
                loadLib = Assembly.LoadFrom(fileName);
            }
            catch (FileNotFoundException)
            {
                Console.WriteLine($"Файл {fileName} не найден");
                Console.ReadKey();
                return;
            }
            catch (FileLoadException)
            {
                Console.WriteLine($"Не удалось загрузить сборку {fileName}");
                Console.ReadKey();
                return;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Не удалось загрузить сборку. Подробности ниже.");
                Console.WriteLine(ex.Message);
                Console.ReadKey();
                return;
            }

            if (loadLib == null)
            {
                Console.WriteLine("Непредвиденная ошибка со сборкой");
                Console.ReadKey();
                return;
            }

            // Registers the two base types to look for, scans the loaded assembly, then creates
            // one instance of each. A null result from CreateInstance is handled below.
            TypeGetter getter = new TypeGetter(InputInteger);
            getter.AddType(typeof(IStateCalculator));
            getter.AddType(typeof(StateLoader));

            getter.Process(loadLib);

            IStateCalculator calculator = getter.CreateInstance<IStateCalculator>();
            StateLoader loaderObj = getter.CreateInstance<StateLoader>();

            if (calculator == null)
            {
                Console.WriteLine("Не удалось найти тип IStateCalculator. Дальнейший анализ невозможен");
                Console.ReadKey();
                return;
            }

            if (loaderObj == null)
            {
                Console.WriteLine("Не удалось найти тип StateLoader. Дальнейший анализ невозможен");
                Console.ReadKey();
                return;
            }

            // Only a FileLoader needs a file name. When its preset FileName does not exist, the
            // user picks a .txt file, and cancelling ends the run before anything is loaded.
            if (loaderObj is ProbAstimator.Loaders.FileLoader)
            {
                var loader = loaderObj as ProbAstimator.Loaders.FileLoader;
                if (!File.Exists(loader.FileName))
                {
                    OpenFileDialog dialog = new OpenFileDialog();
                    dialog.Filter = "Text files (txt)|*.txt";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        loader.FileName = dialog.FileName;
                    }
                    else
                    {
                        Console.WriteLine("Процедура остановлена! Нельзя продолжать без загруженного файла состояния...");
                        Console.ReadKey();
                        return;
                    }
                }
            }

            WorldState startState = loaderObj.LoadStartState();

            Console.WriteLine();
            Console.WriteLine("Данные загружены. Нажмите любую клавишу, чтобы продолжить");
            Console.ReadKey();

            // The estimator callbacks below capture and overwrite these locals, so that ShowInfo
            // can redraw with the newest values.
            int iteration = 0;
            int[] states = null;
            double[] probs = null;
            int percent = 0;
            int stateCount = 1;

            // First draw, before any iteration; the arrays are null, so every type shows 0.
            ShowInfo(iteration, percent, WorldState.TypeNames, probs, states, stateCount, 30);

            ParallelProbabilityEstimator estimator = new ParallelProbabilityEstimator
            {
                Print = (perc) =>
                {
                    // Casting truncates, so 42.9 is stored and shown as 42.
                    percent = (int)perc;
                    Console.WriteLine($"Обработано {percent}% данных на данной итерации");
                },
                ReduceStarted = (scount) =>
                {
                    Console.WriteLine($"Началась процедура редукции для {scount} состояний");
                },
                IterateStarted = (scount) =>
                {
                    Console.WriteLine($"Началась процедура исключения для {scount} состояний");

                },
                DelIterationDone = (t, ds0, ps0, tNames, restStateCount) =>
                {
                    // Copies the callback values into the captured locals, then redraws the
                    // console with WorldState.TypeNames.
                    iteration = t;
                    states = ds0;
                    probs = ps0;
                    stateCount = restStateCount;
                    ShowInfo(iteration, percent, WorldState.TypeNames, probs, states, stateCount, 30);
                }
            };

            ProbResult result = estimator.Estimate(startState, calculator);

            // All three jagged arrays are read as [row][column] below. The loops take their bounds
            // from probs2, so states2 and fullProbs need at least as many rows and columns.
            int[][] states2 = result.ResultDs;
            double[][] probs2 = result.ResultProbs;

            double[][] fullProbs = result.CalculateFullProbabilities();
            double[] resultProbs = result.CalculateResultProbabilities();
            int[] resultCounts = result.CalculateResultStateCounts();

            // Each row becomes one line of values separated by single spaces, each value with four
            // decimals. The first value is appended before the loop so the line has no leading
            // space. For example, a row {0.5, 0.25} gives 0.5000 0.2500, and a count row {3, 1}
            // gives 3.0000 1.0000.
            string[] pss = new string[probs2.Length];
            string[] dss = new string[states2.Length];
            string[] fpss = new string[states2.Length];
            for (int j = 0; j < probs2.Length; j++)
            {
                var sbPS = new StringBuilder();
                var sbDs = new StringBuilder();
                var sbFs = new StringBuilder();
                sbPS.Append(probs2[j][0].ToString("0.0000"));
                sbDs.Append(states2[j][0].ToString("0.0000"));
                sbFs.Append(fullProbs[j][0].ToString("0.0000"));
                for (int i = 1; i < probs2[j].Length; i++)
                {
                    sbPS.Append(' ');
                    sbPS.Append(probs2[j][i].ToString("0.0000"));
                    sbDs.Append(' ');
                    sbDs.Append(states2[j][i].ToString("0.0000"));
                    sbFs.Append(' ');
                    sbFs.Append(fullProbs[j][i].ToString("0.0000"));
                }
                pss[j] = sbPS.ToString();
                dss[j] = sbDs.ToString();
                fpss[j] = sbFs.ToString();
            }
            // Written to the working directory, replacing any existing files of the same names.
            File.WriteAllLines("ps.csv", pss);
            File.WriteAllLines("ds.csv", dss);
            File.WriteAllLines("fps.csv", fpss);

            Console.WriteLine("Результаты сохранены в файлы ps.csv, fps.csv и ds.csv");
            Console.WriteLine("Вывод графиков");

            // ShowDialog blocks until the form is closed, so the final message appears only after
            // that.
            ResultForm resultForm = new ResultForm(probs2, states2, resultProbs, resultCounts, WorldState.TypeNames);
            resultForm.ShowDialog();

            Console.WriteLine("Анализ завершен. Нажмите любую клавишу...");
            Console.ReadKey();
        }
    }
}
