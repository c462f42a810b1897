/*
 * Checks the licence-key dialog program by starting it through ProgramRun, sometimes with a
 * User.lcs file put in its folder first. Each test finds forms by their field names and then
 * checks visibility, captions, label texts and files. Key entry always goes through the single
 * text box and the 入力 button on the main form.
 */
extern alias DialogForm;

using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Dialog = DialogForm::ZalnoVan;

namespace NumberRoute.Tests
{
    // DialogForm.exe の仕事 (JOBS.md 11, 12) を Program.Main から確かめる
    public class DialogFormTests
    {
        // キーを入力して入力ボタンを押します
        private static void enterKey(ProgramRun Run, string Key)
        {
            // This only works while the main form holds exactly one text box, because Single
            // throws otherwise.
            Dialog.OperationForm Main = Run.getField<Dialog.OperationForm>("MainForm");
            Run.act(() => ProgramRun.getAll<TextBox>(Main).Single().Text = Key);
            Run.press(Main, "入力");
        }

        [Fact]
        public void Job11_StartShowsKeyWindow()
        {
            using (ProgramRun Run = ProgramRun.startDialogForm())
            {
                Form Main = Run.getField<Form>("MainForm");

                Assert.True(Run.isVisible("MainForm"));
                Assert.Equal("ライセンス認証", Run.read(() => Main.Text));
                Assert.Equal(new[] { "ライセンスキーを入力して下さい。" }, Run.getLabelTexts(Main));
                Assert.True(Run.read(() => ProgramRun.getAll<TextBox>(Main).Single().Visible));
                Assert.Equal("入力", Run.read(() => ProgramRun.getAll<Button>(Main).Single().Text));
            }
        }

        // 形の合わないキーと空のキー: 失敗メッセージ、User.lcs は作られず、了解でダイアログに戻る
        [Theory]
        [InlineData("NR1234a56785678")]
        [InlineData("")]
        public void Job12_WrongOrEmptyKeyIsRefused(string Key)
        {
            using (ProgramRun Run = ProgramRun.startDialogForm())
            {
                // A malformed key and an empty key go through the same path and must get the same
                // refusal.
                enterKey(Run, Key);

                Assert.True(Run.isVisible("UnsuccessMessage"));
                Assert.Equal(new[] { "認証に失敗しました。", "入力したライセンスキーを確認して下さい。" },
                    Run.getLabelTexts(Run.getField<Form>("UnsuccessMessage")));
                // A refused key must not leave a user file behind.
                Assert.False(File.Exists(Path.Combine(Run.Folder, "User.lcs")));

                Run.press(Run.getField<Form>("UnsuccessMessage"), "了解");
                Assert.False(Run.isVisible("UnsuccessMessage"));
                Assert.True(Run.isVisible("MainForm"));
            }
        }

        [Fact]
        public void Job12_UserFilePresentShowsAlreadyActivated()
        {
            // User.lcs is created before start, so the existing file takes precedence over the key
            // check.
            using (ProgramRun Run = ProgramRun.startDialogForm("User.lcs", "NR0000a00000000"))
            {
                // An empty key would be refused on its own, so the "already activated" message can
                // only come from the existing file.
                enterKey(Run, "");

                Assert.True(Run.isVisible("AlreadyMessage"));
                Assert.Equal(new[] { "既に認証済みです。(ユーザファイルが存在します)" },
                    Run.getLabelTexts(Run.getField<Form>("AlreadyMessage")));
                // Only the "already activated" message appears, not the failure message as well.
                Assert.False(Run.isVisible("UnsuccessMessage"));
            }
        }
    }
}
