/*
 * Starts HardOrEasy.exe under mono in a fresh temporary directory holding settings.txt and
 * start.txt, then checks what it writes to standard output and the CSV files it leaves there.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace HardOrEasy.Tests
{
    public class ProgramTests
    {
        private static readonly string BinDir = AppDomain.CurrentDomain.BaseDirectory;

        private static Process Start(string settings)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // A null argument leaves settings.txt out, which the first theory case relies on.
            if (settings != null)
            {
                File.WriteAllText(Path.Combine(dir, "settings.txt"), settings);
            }
            // X and O have three marks each, so X moves; taking cell 2 of the three free cells
            // wins at once, giving 0.3333 for X in round 2.
            File.WriteAllText(Path.Combine(dir, "start.txt"), "XX.\nOO.\nX.O\n");
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(BinDir, "HardOrEasy.exe") + "\"")
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            info.EnvironmentVariables["LANG"] = "C.UTF-8";
            return Process.Start(info);
        }

        [Fact]
        public void WritesCsvFilesAndOpensResults()
        {
            using (Process process = Start(Path.Combine(BinDir, "TicTacToe.dll")))
            {
                process.StandardInput.WriteLine();
                string line;
                // A null line means the output ended before the expected line, which fails the
                // test.
                while ((line = process.StandardOutput.ReadLine()) != "Вывод графиков")
                {
                    Assert.NotNull(line);
                }
                bool exited = process.WaitForExit(3000);
                if (!exited)
                {
                    process.Kill();
                }
                // The process is expected to be still running after three seconds, so the wait
                // timing out is the passing case; it is killed first so it does not outlive the
                // test.
                Assert.False(exited);
                string dir = process.StartInfo.WorkingDirectory;
                // Each CSV row is a type and each column a round; fps sums ps along its row, as
                // 0.3333 + 0.1667 = 0.5000 for X.
                Assert.Equal(new[] { "0.0000 0.3333 0.0000 0.1667", "0.0000 0.0000 0.1667 0.0000", "0.0000 0.0000 0.0000 0.3333" },
                    File.ReadAllLines(Path.Combine(dir, "ps.csv")));
                Assert.Equal(new[] { "0.0000 1.0000 0.0000 1.0000", "0.0000 0.0000 1.0000 0.0000", "0.0000 0.0000 0.0000 1.0000" },
                    File.ReadAllLines(Path.Combine(dir, "ds.csv")));
                Assert.Equal(new[] { "0.0000 0.3333 0.3333 0.5000", "0.0000 0.0000 0.1667 0.1667", "0.0000 0.0000 0.0000 0.3333" },
                    File.ReadAllLines(Path.Combine(dir, "fps.csv")));
            }
        }

        /// <summary>
        /// Each case expects the given first line of output and an exit within ten seconds;
        /// start.txt names a file that exists but is no assembly.
        /// </summary>
        [Theory]
        [InlineData(null, "Отсутствует файл settings.txt")]
        [InlineData("missing.dll", "Файл missing.dll не найден")]
        [InlineData("start.txt", "Не удалось загрузить сборку. Подробности ниже.")]
        public void StopsWithMessageWhenModelCannotBeLoaded(string settings, string message)
        {
            using (Process process = Start(settings))
            {
                process.StandardInput.WriteLine();
                Assert.Equal(message, process.StandardOutput.ReadLine());
                Assert.True(process.WaitForExit(10000));
            }
        }
    }
}
