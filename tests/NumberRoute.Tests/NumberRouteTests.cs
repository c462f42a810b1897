/*
 * Checks the puzzle program end to end through ProgramRun: it starts the program, picks a level on
 * the title form, and presses command buttons and board arrows. It then reads the board, cell
 * colours, counter and score labels. Forms are looked up by field name, and every control access
 * goes through Run.act or Run.read. findSolvingArrow tries each arrow on a separate scratch board,
 * so tests can reach a solved board without knowing the scramble. It also gives known move counts
 * for the clear and perfect cases.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NumberRoute.Tests
{
    // NumberRoute.exe の仕事 (JOBS.md 1-10) を Program.Main から確かめる
    public class NumberRouteTests
    {
        /// <summary>
        /// The title and level menus list eight entries when no valid licence is present: the
        /// description game plus seven levels.
        /// </summary>
        private static readonly string[] SEVEN_LEVELS = { "ゲームの説明", "レベル１", "レベル２", "レベル３", "レベル４", "レベル５", "レベル６", "レベル７" };
        /// <summary>
        /// Arrow buttons per side; arrow indexes are split by this value into a direction and a
        /// line.
        /// </summary>
        private static readonly int GRID_QTY = 13;

        private static string[] getItems(Control Parent)
        {
            // Only the first combo box is read, which on the main form belongs to the first
            // command.
            return ProgramRun.getAll<ComboBox>(Parent).First().Items.Cast<string>().ToArray();
        }

        private static Button[] getCommandButtons(OperationForm Main)
        {
            // Yields one execution button per command panel, in the order the panels are found.
            // Single relies on each panel holding exactly one Button.
            return ProgramRun.getAll<CommandPanel>(Main).Select(p => ProgramRun.getAll<Button>(p).Single()).ToArray();
        }

        // タイトル画面でレベルを選んで開始します
        private static void startGame(ProgramRun Run, string Level)
        {
            TitleForm Title = Run.getField<TitleForm>("OpeningForm");
            Run.act(() => Title.selectItem(Level));
            Run.press(Title, "開始");
        }

        // 操作フォームのコマンドの実行ボタンを押します
        private static void pressCommand(ProgramRun Run, int Order)
        {
            // Order counts from the first panel; tests use 0 for the new-game command and 1 for
            // the retry command.
            Run.act(() => getCommandButtons(Run.getField<OperationForm>("MainForm"))[Order].PerformClick());
        }

        // 盤面の矢印ボタンを押します (上13、左13、下13、右13の順)
        private static void pressArrow(ProgramRun Run, int Arrow)
        {
            // Assumes the board form's Buttons are exactly the 52 arrows, enumerated in the order
            // described above.
            Run.act(() => ProgramRun.getAll<Button>(Run.getField<NRPuzzleForm>("PlayingForm")).ElementAt(Arrow).PerformClick());
        }

        private static int[][] getBoard(ProgramRun Run)
        {
            return Run.read(() => Run.getField<NRPuzzleForm>("PlayingForm").getLabelNumber());
        }

        private static Color[] getCellColors(ProgramRun Run)
        {
            // One colour per label, in the same order as the flattened board, so colour i and
            // number i describe the same cell.
            return Run.read(() => ProgramRun.getAll<Label>(Run.getField<NRPuzzleForm>("PlayingForm")).Select(l => l.BackColor).ToArray());
        }

        // 移動回数フォームの「回数 ／ 最小回数」
        private static string[] getCounter(ProgramRun Run)
        {
            // Element 0 is the move count, element 1 the separator "／" and element 2 the minimum
            // count.
            return Run.getLabelTexts(Run.getField<TextForm>("TimesForm"));
        }

        // 一手で盤面が解ける矢印ボタンの番号を、盤面の写しで探します (UI スレッドで呼ぶ)
        private static int findSolvingArrow(int[][] Board)
        {
            // A separate form, so the real board and its counter are left untouched while
            // candidates are tried.
            NRPuzzleForm Scratch = new NRPuzzleForm(GRID_QTY);
            // The delegate order matches the arrow numbering: top, left, bottom, right.
            Action<int>[] Moves = { Scratch.moveNumberToTop, Scratch.moveNumberToLeft, Scratch.moveNumberToBottom, Scratch.moveNumberToRight };
            // 4 × 13 = 52 candidates are tried, lowest index first, and the first solving arrow
            // wins.
            for (int Arrow = 0; Arrow < Moves.Length * GRID_QTY; Arrow++)
            {
                // The scratch board is reset and reloaded each round, so every candidate starts
                // from the given position.
                Scratch.initLabel();
                Scratch.setLabelNumber(Board);
                Moves[Arrow / GRID_QTY](Arrow % GRID_QTY);
                if (Scratch.checkNumberRoute())
                {
                    return Arrow;
                }
            }
            // Tests that call this need a board that a single move solves, such as the description
            // game.
            throw new InvalidOperationException("no single move solves the board");
        }

        // 逆向きの矢印 (上と下、左と右)
        private static int getReverseArrow(int Arrow)
        {
            return (Arrow + 2 * GRID_QTY) % (4 * GRID_QTY);
        }

        [Fact]
        public void Job1_StartShowsTitleScreenAndLevelNotice()
        {
            using (ProgramRun Run = ProgramRun.startNumberRoute())
            {
                TitleForm Title = Run.getField<TitleForm>("OpeningForm");
                MessageDialog Notice = Run.getField<MessageDialog>("NotYetActivationMessage1");

                Assert.True(Run.isVisible("OpeningForm"));
                Assert.Equal(new[] { "NumberRoute" }, Run.getLabelTexts(Title));
                Assert.Equal(SEVEN_LEVELS, Run.read(() => getItems(Title)));
                Assert.Equal("開始", Run.read(() => ProgramRun.getAll<Button>(Title).Single().Text));
                Assert.True(Run.isVisible("NotYetActivationMessage1"));
                Assert.Equal(new[] { "ライセンス認証を行うと選択出来るレベルが増えます。" }, Run.getLabelTexts(Notice));

                // Closing the notice must not open the operation form; the game waits for a level
                // on the title screen.
                Run.press(Notice, "了解");
                Assert.False(Run.isVisible("NotYetActivationMessage1"));
                Assert.False(Run.isVisible("MainForm"));
            }
        }

        // ライセンスファイル無し、有効でないキー、読めない内容: どれも7レベルのみで、保存・読込・削除は無効
        [Theory]
        [InlineData(null)]
        [InlineData("NR0000a00000000")]
        [InlineData("x")]
        public void Job2_WithoutValidLicenceOnlySevenLevelsAndCommandsTwoToFourDisabled(string UserFile)
        {
            // A null case starts with no User.lcs; the other cases put an unusable licence in the
            // file.
            using (ProgramRun Run = UserFile == null ? ProgramRun.startNumberRoute() : ProgramRun.startNumberRoute("User.lcs", UserFile))
            {
                OperationForm Main = Run.getField<OperationForm>("MainForm");

                // The failure notice appears only when a user file exists but does not activate.
                Assert.Equal(UserFile != null, Run.isVisible("CannotActivationMessage"));
                Assert.Equal(new[] { "認証に失敗しました。再びライセンス認証を行って下さい。" },
                    Run.getLabelTexts(Run.getField<MessageDialog>("CannotActivationMessage")));
                Assert.Equal(SEVEN_LEVELS, Run.read(() => getItems(Run.getField<TitleForm>("OpeningForm"))));
                Assert.Equal(SEVEN_LEVELS, Run.read(() => getItems(Main)));
                // New game and retry stay usable, while save, load and delete stay off without a
                // licence.
                Assert.Equal(new[] { true, true, false, false, false }, Run.read(() => getCommandButtons(Main).Select(b => b.Enabled).ToArray()));
            }
        }

        [Theory]
        [InlineData(0)]
        [InlineData(3)]
        public void Job3_StartOpensGameWindowsWithScrambledBoard(int Level)
        {
            using (ProgramRun Run = ProgramRun.startNumberRoute())
            {
                startGame(Run, SEVEN_LEVELS[Level]);

                Assert.False(Run.isVisible("OpeningForm"));
                Assert.True(Run.isVisible("MainForm") && Run.isVisible("PlayingForm") && Run.isVisible("TimesForm") && Run.isVisible("ScoreForm"));
                Assert.Equal(Level == 0, Run.isVisible("DescriptionForm"));
                Assert.True(Run.isVisible("NotYetActivationMessage2"));
                Assert.Equal(new[] { "ライセンス認証を行うと保存ボタンが有効になります。" },
                    Run.getLabelTexts(Run.getField<MessageDialog>("NotYetActivationMessage2")));
                Assert.Equal(5, Run.read(() => getCommandButtons(Run.getField<OperationForm>("MainForm")).Length));

                string[] Counter = getCounter(Run);
                // Levels use 2 × Level + 1 lines; level 3 gives 7, so the minimum count must lie
                // between 7 and 6 × 7 = 42. The description level always has a minimum of 1.
                int MoveLineQty = 2 * Level + 1;
                Assert.Equal("0", Counter[0]);
                Assert.Equal("／", Counter[1]);
                Assert.InRange(int.Parse(Counter[2]), MoveLineQty, Level == 0 ? 1 : 6 * MoveLineQty);

                int[] Numbers = getBoard(Run).SelectMany(c => c).ToArray();
                if (Level == 0)
                {
                    // 説明用の盤面: 25個のルートの数字以外は0
                    Assert.Equal(Enumerable.Range(1, 25), Numbers.Where(n => n != 0).OrderBy(n => n));
                }
                else
                {
                    Assert.DoesNotContain(0, Numbers);
                }
            }
        }

        [Fact]
        public void Job4_PlayCountsMovesAndScoresClearedAndPerfectGames()
        {
            using (ProgramRun Run = ProgramRun.startNumberRoute())
            {
                TextForm Score = Run.getField<TextForm>("ScoreForm");
                startGame(Run, "ゲームの説明");
                int[][] Start = getBoard(Run);
                // The solving arrow is searched from the start board before any move is made.
                int Solve = Run.read(() => findSolvingArrow(Start));

                // 逆向きに回すと盤面が変わり回数が増える、戻して解くとクリア (最小回数を超えている)
                pressArrow(Run, getReverseArrow(Solve));
                Assert.NotEqual(Start, getBoard(Run));
                Assert.Equal("1", getCounter(Run)[0]);
                pressArrow(Run, Solve);
                Assert.Equal(Start, getBoard(Run));
                Assert.False(Run.isVisible("GameClearedMessage"));
                pressArrow(Run, Solve);
                Assert.Equal("3", getCounter(Run)[0]);
                Assert.True(Run.isVisible("GameClearedMessage"));
                Assert.False(Run.isVisible("PerfectGameMessage"));
                Assert.Equal(new[] { "！！！！！クリア！！！！！" }, Run.getLabelTexts(Run.getField<MessageDialog>("GameClearedMessage")));
                string[] ScoreText = Run.getLabelTexts(Score);
                // Empty labels are dropped, so only captions and values are compared; 1 cleared
                // game out of 1 gives 100%.
                Assert.Equal(new[] { "ゲーム数", "： 1", "パーフェクト", "： 0", "パーフェクト率", "： 0％", "クリア", "： 1", "クリア率", "： 100％" },
                    ScoreText.Where(t => t != ""));

                // ゲームの説明の次へはタイトルに戻る
                Run.press(Run.getField<MessageDialog>("GameClearedMessage"), "次へ");
                Assert.True(Run.isVisible("OpeningForm"));
                Assert.False(Run.isVisible("GameClearedMessage") || Run.isVisible("PlayingForm") || Run.isVisible("MainForm"));

                // 最小回数で解くとパーフェクト、ルートが青くなる
                startGame(Run, "ゲームの説明");
                int[][] Next = getBoard(Run);
                // One move matches the minimum of 1, so this game is perfect.
                pressArrow(Run, Run.read(() => findSolvingArrow(Next)));
                Assert.True(Run.isVisible("PerfectGameMessage"));
                Assert.Equal(new[] { "！！！！！パーフェクト！！！！！" }, Run.getLabelTexts(Run.getField<MessageDialog>("PerfectGameMessage")));
                // Two games, one perfect: 1 / 2 = 50%, and both games count as cleared.
                Assert.Equal(new[] { "ゲーム数", "： 2", "パーフェクト", "： 1", "パーフェクト率", "： 50％", "クリア", "： 2", "クリア率", "： 100％" },
                    Run.getLabelTexts(Score).Where(t => t != ""));
                int[] Numbers = getBoard(Run).SelectMany(c => c).ToArray();
                Color[] Colors = getCellColors(Run);
                // On a perfect board, every route cell (non-zero) takes the route colour and every
                // empty cell stays white.
                for (int i = 0; i < Numbers.Length; i++)
                {
                    Assert.Equal(Numbers[i] != 0 ? NRPuzzleForm.ROUTE_COLOR : Color.White, Colors[i]);
                }
            }
        }

        [Fact]
        public void Job5_CommandZeroStartsBoardAtChosenLevel()
        {
            using (ProgramRun Run = ProgramRun.startNumberRoute())
            {
                OperationForm Main = Run.getField<OperationForm>("MainForm");
                startGame(Run, "ゲームの説明");

                // Level 2 has 5 lines, so its minimum count must lie between 5 and 6 × 5 = 30.
                Run.act(() => Main.selectItem(0, "レベル２"));
                pressCommand(Run, 0);
                Assert.Equal("0", getCounter(Run)[0]);
                Assert.InRange(int.Parse(getCounter(Run)[2]), 5, 30);
                Assert.False(Run.isVisible("DescriptionForm"));
                Assert.DoesNotContain(0, getBoard(Run).SelectMany(c => c));

                Run.act(() => Main.selectItem(0, "ゲームの説明"));
                pressCommand(Run, 0);
                // Going back to the description level gives the fixed one-move board and shows its
                // explanation form again.
                Assert.Equal(new[] { "0", "／", "1" }, getCounter(Run));
                Assert.True(Run.isVisible("DescriptionForm"));
            }
        }

        [Fact]
        public void Job6_CommandOneRetriesStartBoardOrStartsAnother()
        {
            using (ProgramRun Run = ProgramRun.startNumberRoute())
            {
                OperationForm Main = Run.getField<OperationForm>("MainForm");
                startGame(Run, "ゲームの説明");
                int[][] Start = getBoard(Run);
                pressArrow(Run, Run.read(() => findSolvingArrow(Start)));
                Assert.True(Run.isVisible("PerfectGameMessage"));

                // 今のゲームに再挑戦: 開始時の盤面、回数0、青いのはスタートとゴールだけ
                pressCommand(Run, 1);
                Assert.False(Run.isVisible("PerfectGameMessage"));
                Assert.Equal(Start, getBoard(Run));
                Assert.Equal(new[] { "0", "／", "1" }, getCounter(Run));
                Assert.Equal(2, getCellColors(Run).Count(c => c == NRPuzzleForm.ROUTE_COLOR));

                // 別のゲームに挑戦: 同じレベルの新しい盤面
                Run.act(() => Main.selectItem(1, "別のゲームに挑戦"));
                pressCommand(Run, 1);
                Assert.NotEqual(Start, getBoard(Run));
                Assert.Equal(new[] { "0", "／", "1" }, getCounter(Run));
                Assert.Equal("ゲームの説明", Run.read(() => Main.getItem(0)));
            }
        }

        [Fact]
        public void Job10_MovingOperationWindowMovesBoardAndDescription()
        {
            using (ProgramRun Run = ProgramRun.startNumberRoute())
            {
                Form Main = Run.getField<Form>("MainForm");
                Form Playing = Run.getField<Form>("PlayingForm");
                Form Description = Run.getField<Form>("DescriptionForm");
                startGame(Run, "ゲームの説明");
                Point PlayingBefore = Run.read(() => Playing.Location);
                Point DescriptionBefore = Run.read(() => Description.Location);

                // The operation form is moved by (30, 20); the board and description forms must
                // move by the same offset.
                Run.act(() => Main.Location = new Point(Main.Location.X + 30, Main.Location.Y + 20));

                Assert.Equal(new Point(PlayingBefore.X + 30, PlayingBefore.Y + 20), Run.read(() => Playing.Location));
                Assert.Equal(new Point(DescriptionBefore.X + 30, DescriptionBefore.Y + 20), Run.read(() => Description.Location));
            }
        }
    }
}
