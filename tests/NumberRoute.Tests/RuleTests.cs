/*
 * Tests the rules of the number puzzle. These cover shifting rows and columns, checking and
 * colouring the route, and generating routes on small and large boards. They also cover text
 * scrolling, file helpers, and prime and radix helpers in both programs. Form tests build forms
 * directly on ProgramRun's STA thread without starting Main. File tests give each run its own temp
 * folder as the current directory and delete it afterwards.
 */
extern alias DialogForm;

using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace NumberRoute.Tests
{
    // 仕事を支える規則: 盤面の移動、ルート判定、ルート生成、ファイル操作、進数変換
    public class RuleTests
    {
        private static readonly int GRID_QTY = 13;

        // 各マスに別々の数字 (100 * X + Y) を置いた盤面
        private static int[][] createNumberedBoard()
        {
            // Every cell is distinct, so any moved cell shows where it came from; for example
            // Board[4][7] is 407.
            return Enumerable.Range(0, GRID_QTY).Select(X => Enumerable.Range(0, GRID_QTY).Select(Y => 100 * X + Y).ToArray()).ToArray();
        }

        // 上端の行 (1-13) から右端の列 (14-25) へ進むルートだけの盤面
        private static int[][] createRouteBoard()
        {
            int[][] Board = Enumerable.Range(0, GRID_QTY).Select(X => new int[GRID_QTY]).ToArray();
            for (int i = 0; i < GRID_QTY; i++)
            {
                // Fills Board[X][0] with 1 to 13 as X goes from 0 to 12, then Board[12][Y] with 13
                // to 25 as Y goes from 0 to 12. The corner gets 13 both times, so the route is 25
                // cells and every other cell is 0.
                Board[i][0] = i + 1;
                Board[GRID_QTY - 1][i] = GRID_QTY + i;
            }
            return Board;
        }

        private static Color[] getCellColors(NRPuzzleForm Puzzle)
        {
            // The test indexes this array as X * GRID_QTY + Y, so it relies on labels being added
            // one X at a time.
            return ProgramRun.getAll<System.Windows.Forms.Label>(Puzzle).Select(l => l.BackColor).ToArray();
        }

        [Fact]
        public void LineMovesTurnOneColumnOrRowWithWrapAround()
        {
            ProgramRun.onUiThread(() =>
            {
                NRPuzzleForm Puzzle = new NRPuzzleForm(GRID_QTY);
                int[][] Board = createNumberedBoard();
                // Up sends index i to i + 1 modulo 13, so 12 becomes 0; Down sends i to i - 1, so
                // 0 becomes 12.
                Func<int, int> Up = i => (i + 1) % GRID_QTY, Down = i => (i + GRID_QTY - 1) % GRID_QTY;
                var Moves = new[] {
                    Tuple.Create<Action<int>, bool, Func<int, int>>(Puzzle.moveNumberToTop, true, Up),
                    Tuple.Create<Action<int>, bool, Func<int, int>>(Puzzle.moveNumberToBottom, true, Down),
                    Tuple.Create<Action<int>, bool, Func<int, int>>(Puzzle.moveNumberToLeft, false, Up),
                    Tuple.Create<Action<int>, bool, Func<int, int>>(Puzzle.moveNumberToRight, false, Down),
                };
                foreach (var Move in Moves)
                {
                    Puzzle.setLabelNumber(Board);
                    Move.Item1(4);
                    int[][] Moved = Puzzle.getLabelNumber();
                    for (int X = 0; X < GRID_QTY; X++)
                    {
                        for (int Y = 0; Y < GRID_QTY; Y++)
                        {
                            // Item2 true means the move shifts cells along Y within the line X ==
                            // 4; false means it shifts along X within the column Y == 4.
                            bool OnLine = Move.Item2 ? X == 4 : Y == 4;
                            // For example, after moveNumberToTop, Moved[4][3] must be Board[4][4],
                            // which is 404, and Moved[4][12] must be Board[4][0], which is 400.
                            int Expected = !OnLine ? Board[X][Y] : Move.Item2 ? Board[X][Move.Item3(Y)] : Board[Move.Item3(X)][Y];
                            Assert.Equal(Expected, Moved[X][Y]);
                        }
                    }
                }
            });
        }

        [Fact]
        public void CheckNumberRouteNeedsUnbrokenRouteFromStartToGoalAndColoursOnlyIt()
        {
            ProgramRun.onUiThread(() =>
            {
                NRPuzzleForm Puzzle = new NRPuzzleForm(GRID_QTY);
                int[][] Board = createRouteBoard();

                // 行き止まりの枝 (5 の隣の 6, 7) があってもルートは通り、枝は青くならない
                Board[4][1] = 6;
                Board[4][2] = 7;
                Puzzle.initLabel();
                Puzzle.setLabelNumber(Board);
                Assert.True(Puzzle.checkNumberRoute());
                Color[] Colors = getCellColors(Puzzle);
                // (5,0) holds 6 and (12,6) holds 19, so both lie on the real route.
                Assert.Equal(NRPuzzleForm.ROUTE_COLOR, Colors[5 * GRID_QTY + 0]);
                Assert.Equal(NRPuzzleForm.ROUTE_COLOR, Colors[(GRID_QTY - 1) * GRID_QTY + 6]);
                Assert.Equal(Color.White, Colors[4 * GRID_QTY + 1]);
                Assert.Equal(Color.White, Colors[4 * GRID_QTY + 2]);
                // The route cells 1 to 25 are the only ones coloured.
                Assert.Equal(25, Colors.Count(c => c == NRPuzzleForm.ROUTE_COLOR));

                // 途中が切れたルートは通らない
                Board[GRID_QTY - 1][6] = 0;
                Puzzle.initLabel();
                Puzzle.setLabelNumber(Board);
                Assert.False(Puzzle.checkNumberRoute());
                Assert.Equal(2, getCellColors(Puzzle).Count(c => c == NRPuzzleForm.ROUTE_COLOR));
            });
        }

        [Fact]
        public void SetRouteNumberGivesSolvableBoardAtEveryRouteLevel()
        {
            ProgramRun.onUiThread(() =>
            {
                NRPuzzleForm Puzzle = new NRPuzzleForm(GRID_QTY);
                foreach (int RouteLevel in NRPuzzleForm.ROUTE_LEVEL)
                {
                    Puzzle.initLabel();
                    Puzzle.setRouteNumber(RouteLevel);
                    // The random fill runs after route placement, and the route it placed must
                    // still pass without any moves, starting from 1 in the corner.
                    Puzzle.setRandomNumber();
                    Assert.Equal(1, Puzzle.getLabelNumber()[0][0]);
                    Assert.True(Puzzle.checkNumberRoute(), "route level " + RouteLevel);
                }
            });
        }

        // 大きな盤面: 3方向ルートが99番目で端に着くとやり直し、枝は99で止まる (シード値で再現)
        [Theory]
        [InlineData(33, 10, 0)]
        [InlineData(50, 1, 47514)]
        public void SetRouteNumberOnLargeGridStaysWithinDisplayNumbers(int GridQty, int RouteLevel, int Seed)
        {
            ProgramRun.onUiThread(() =>
            {
                NRPuzzleForm Puzzle = new NRPuzzleForm(GridQty);
                // Sets the private seed so these two boards reproduce the same numbers on every
                // run.
                typeof(NRPuzzleForm).GetField("SeedValue", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Puzzle, Seed);
                Puzzle.initLabel();
                Puzzle.setRouteNumber(RouteLevel);
                int[] Numbers = Puzzle.getLabelNumber().SelectMany(n => n).ToArray();
                Assert.Equal(1, Numbers[0]);
                if (RouteLevel == NRPuzzleForm.ROUTE_LEVEL[5])
                {
                    // やり直す前の数字は残らない
                    Assert.Equal(Numbers.Max(), Numbers.Count(n => n != 0));
                }
                Puzzle.setRandomNumber();
                Assert.True(Puzzle.checkNumberRoute());
            });
        }

        // 説明文の追加: 満杯なら上の行を送り出し、倍率の大きい行があっても下に残る行は消える
        [Fact]
        public void AddTextScrollsFullPanelByLinesOfEachHeight()
        {
            ProgramRun.onUiThread(() =>
            {
                TextForm Text = new TextForm(100, 4);
                Func<string[]> getTexts = () => ProgramRun.getAll<System.Windows.Forms.Label>(Text).Select(l => l.Text).ToArray();
                string[] Lines = { "A", "B", "C", "D" };
                for (int i = 0; i < Lines.Length; i++)
                {
                    Text.setText(i, Lines[i]);
                }
                Text.setTextFont(0, 2);
                Text.addText("E");
                Assert.Equal(new[] { "B", "C", "D", "E" }, getTexts());
                Text.addText("F", 2);
                // F at factor 2 pushes out two lines, B and C, and the fourth label comes back
                // blank.
                Assert.Equal(new[] { "D", "E", "F", "" }, getTexts());
            });
        }

        [Fact]
        public void MethodsOfFileWritesAppendsReadsAndDeletesInFolder()
        {
            string Folder = Path.Combine(Path.GetTempPath(), "NumberRoute.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // The file helpers take relative paths, so they act inside this folder.
            Environment.CurrentDirectory = Folder;
            string[] Directory1 = { "Data" };
            try
            {
                Assert.False(MethodsOfFile.existFile(Directory1));
                MethodsOfFile.createDirectory(Directory1);
                MethodsOfFile.writeToNewFile(Directory1, "Test", ".dat", new[] { "a,b", "c" });
                // A second write to the same name adds to the existing file rather than replacing
                // it.
                MethodsOfFile.writeToNewFile(Directory1, "Test", ".dat", "d");
                Assert.True(MethodsOfFile.existFile(Directory1, "Test", ".dat"));
                Assert.Equal(new[] { "a,b", "c", "d" }, MethodsOfFile.getLines(Directory1, "Test", ".dat"));
                // Line numbers start at 1; a number past the end, such as 9, returns the last
                // line, and an empty file returns "".
                Assert.Equal("c", MethodsOfFile.getLine(Directory1, "Test", ".dat", 2));
                Assert.Equal("d", MethodsOfFile.getLine(Directory1, "Test", ".dat", 9));
                MethodsOfFile.writeToNewFile(Directory1, "Empty", ".dat");
                Assert.Equal("", MethodsOfFile.getLine(Directory1, "Empty", ".dat", 1));

                MethodsOfFile.deleteFile(Directory1, "Test", ".dat");
                Assert.False(MethodsOfFile.existFile(Directory1, "Test", ".dat"));

                // The no-directory overload puts the file in the folder root, and READ_ONLY gives
                // it the read-only attribute.
                MethodsOfFile.writeToNewFile("User", ".lcs", "key", MethodsOfFile.READ_ONLY);
                Assert.Equal("key", MethodsOfFile.getLine("User.lcs", 1));
                Assert.True(File.GetAttributes(Path.Combine(Folder, "User.lcs")).HasFlag(FileAttributes.ReadOnly));
            }
            finally
            {
                Environment.CurrentDirectory = Path.GetTempPath();
                Directory.Delete(Folder, true);
            }
        }

        // 両方のプログラムの素数取得: 1回ごとに違う乱数で選ぶ
        [Fact]
        public void GetPrimeNumberPicksEachPrimeWithItsOwnRandomNumber()
        {
            string Folder = Path.Combine(Path.GetTempPath(), "NumberRoute.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // Twenty primes split over two lines, with a comma ending the first line.
            File.WriteAllText(Path.Combine(Folder, "Prime.txt"), "2,3,5,7,11,13,17,19,23,29,\n31,37,41,43,47,53,59,61,67,71");
            Environment.CurrentDirectory = Folder;
            try
            {
                // The extern alias reaches the same-named type in DialogForm's assembly, and
                // reflection calls its method.
                Func<int, int[]> DialogPrime = Qty => (int[])typeof(DialogForm::ZalnoVan.MessageDialog).Assembly
                    .GetType("ZalnoVan.MethodsOfNumber").GetMethod("getPrimeNumber").Invoke(null, new object[] { Qty });
                foreach (Func<int, int[]> Prime in new Func<int, int[]>[] { MethodsOfNumber.getPrimeNumber, DialogPrime })
                {
                    // Reusing one random number would return one value repeated, so requiring more
                    // than two distinct values catches that while allowing chance repeats.
                    Assert.True(2 < Prime(20).Distinct().Count());
                }
            }
            finally
            {
                Environment.CurrentDirectory = Path.GetTempPath();
                Directory.Delete(Folder, true);
            }
        }

        // 両方のプログラムの進数変換: 下4桁を各桁の数字として基数で読み直す
        [Fact]
        public void GetChangedNumberReadsLastFourDigitsInRadix()
        {
            Func<int, int, int> DialogChange = (Radix, Number) => (int)typeof(DialogForm::ZalnoVan.MessageDialog).Assembly
                .GetType("ZalnoVan.MethodsOfNumber").GetMethod("getChangedNumber").Invoke(null, new object[] { Radix, Number });
            foreach (Func<int, int, int> Change in new Func<int, int, int>[] { MethodsOfNumber.getChangedNumber, DialogChange })
            {
                // 4913 is 17 cubed and 289 is 17 squared, so 1234 read as base-17 digits is 1*4913
                // + 2*289 + 3*17 + 4 = 5546.
                Assert.Equal(4913 + 2 * 289 + 3 * 17 + 4, Change(17, 1234));
                // The fifth digit 9 is dropped, so 91234 gives the same 5546.
                Assert.Equal(4913 + 2 * 289 + 3 * 17 + 4, Change(17, 91234));
            }
        }
    }
}
