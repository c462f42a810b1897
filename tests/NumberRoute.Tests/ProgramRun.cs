/*
 * Starts one of the two programs for a test and drives its forms from the test thread. The
 * constructor writes the given files into a new temp folder, makes it the current directory,
 * resets the program's static fields and runs Main on a background STA thread. It then polls until
 * the named form has a window handle. After that, act and read marshal every UI access through
 * that form's Invoke. Dispose ends the UI thread's forms and deletes the folder; onUiThread and
 * getAll serve tests that build forms without Main.
 */
extern alias DialogForm;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace NumberRoute.Tests
{
    // Program.Main を新しい作業フォルダと STA スレッドで起動し、そのフォームを操作する
    // 画面を使う処理はテストのスレッドではなく、専用の STA スレッドで実行する
    internal sealed class ProgramRun : IDisposable
    {
        /// <summary>
        /// Used both to read the program's fields and to find Main, so Main has to be a non-public
        /// static method.
        /// </summary>
        private static readonly BindingFlags STATIC_FIELD = BindingFlags.NonPublic | BindingFlags.Static;

        private readonly Type ProgramType;
        /// <summary>
        /// Set when Main returns or throws, so the start-up wait can stop early instead of running
        /// out its time limit.
        /// </summary>
        private readonly ManualResetEventSlim MainEnded = new ManualResetEventSlim();
        private readonly Control UiForm;
        private Exception MainError;
        public readonly string Folder;

        // 閉じたフォームの入力メソッドが残ったループで使われないように、XIM を使わない
        static ProgramRun()
        {
            Environment.SetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE", "disabled");
        }

        private static Thread startUiThread(ThreadStart Start)
        {
            Thread Worker = new Thread(Start);
            // Forms need an STA thread, and a background thread cannot keep the test process alive
            // once Dispose leaves it running.
            Worker.SetApartmentState(ApartmentState.STA);
            Worker.IsBackground = true;
            Worker.Start();
            return Worker;
        }

        // 専用の STA スレッドで実行し、終わるまで待ちます
        public static void onUiThread(Action Action)
        {
            Exception Error = null;
            startUiThread(() =>
            {
                try { Action(); }
                catch (Exception Caught) { Error = Caught; }
            }).Join();
            if (Error != null)
            {
                // Rethrowing through ExceptionDispatchInfo keeps the original stack trace of the
                // failure from the UI thread.
                ExceptionDispatchInfo.Capture(Error).Throw();
            }
        }

        // NumberRoute.exe を起動します。FileAndText は作業フォルダに置くファイル名と内容の組です
        public static ProgramRun startNumberRoute(params string[] FileAndText)
        {
            return new ProgramRun(typeof(Program), "OpeningForm", FileAndText);
        }

        // DialogForm.exe を起動します
        public static ProgramRun startDialogForm(params string[] FileAndText)
        {
            Type DialogProgram = typeof(DialogForm::ZalnoVan.MessageDialog).Assembly.GetType("ZalnoVan.Program");
            return new ProgramRun(DialogProgram, "MainForm", FileAndText);
        }

        private ProgramRun(Type StartType, string FirstForm, string[] FileAndText)
        {
            ProgramType = StartType;
            Folder = Path.Combine(Path.GetTempPath(), "NumberRoute.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // Items are read as name/content pairs, and an odd last item is ignored; for example
            // ("a.txt", "x", "b.txt") writes only a.txt.
            for (int i = 0; i + 1 < FileAndText.Length; i += 2)
            {
                File.WriteAllText(Path.Combine(Folder, FileAndText[i]), FileAndText[i + 1]);
            }
            // The current directory is process-wide, so only one run at a time can work correctly,
            // which is why test parallelization is turned off.
            Environment.CurrentDirectory = Folder;

            // 前回の起動で残った静的フィールドを初期状態に戻す
            foreach (FieldInfo Field in ProgramType.GetFields(STATIC_FIELD).Where(f => !f.IsInitOnly && !f.IsLiteral))
            {
                Field.SetValue(null, null);
            }
            startUiThread(() =>
            {
                try
                {
                    // Static fields were just set to null, so the type initializer is run again to
                    // reapply their initial values before Main reads them.
                    ProgramType.TypeInitializer.Invoke(null, null);
                    ProgramType.GetMethod("Main", STATIC_FIELD).Invoke(null, null);
                }
                catch (Exception Caught) { MainError = Caught; }
                finally { MainEnded.Set(); }
            });

            // Checks every 50 ms, giving up after 600 waits (about 30 seconds), or at once if Main
            // has already ended.
            for (int Wait = 0; UiForm == null; Wait++)
            {
                Control Form = getField<Control>(FirstForm);
                if (Form != null && Form.IsHandleCreated)
                {
                    // Only a form whose handle exists can accept Invoke, which every later call
                    // relies on.
                    UiForm = Form;
                }
                else if (MainEnded.IsSet || Wait == 600)
                {
                    throw new InvalidOperationException(FirstForm + " was not shown", MainError);
                }
                Thread.Sleep(50);
            }
            // An empty call blocks until the UI thread processes messages, so the constructor
            // returns only once the message loop is running.
            act(() => { });
        }

        // Program の静的フィールド (フォーム等) を取得します
        public T getField<T>(string Name)
        {
            return (T)ProgramType.GetField(Name, STATIC_FIELD).GetValue(null);
        }

        // UI スレッドで実行します
        public void act(Action Action)
        {
            // Invoke runs Action on the thread that owns UiForm and blocks until it finishes, so
            // exceptions reach the test.
            UiForm.Invoke(Action);
        }

        // UI スレッドで読み取ります
        public T read<T>(Func<T> Read)
        {
            return (T)UiForm.Invoke(Read);
        }

        // Program のフォームが表示中か取得します
        public bool isVisible(string FormName)
        {
            return read(() => getField<Form>(FormName).Visible);
        }

        // 指定した文字のボタンを押します
        public void press(Control Parent, string ButtonText)
        {
            // Single throws when no button, or more than one button, has this text.
            act(() => getAll<Button>(Parent).Single(b => b.Text == ButtonText).PerformClick());
        }

        // 表示中のラベルの文字を順に取得します
        public string[] getLabelTexts(Control Parent)
        {
            return read(() => getAll<Label>(Parent).Select(l => l.Text).ToArray());
        }

        // Parent 内の T 型のコントロールを追加順に列挙します
        public static IEnumerable<T> getAll<T>(Control Parent) where T : Control
        {
            // Depth-first: each matching control comes before the matches inside it, so the order
            // follows how controls were nested and added.
            foreach (Control Child in Parent.Controls)
            {
                if (Child is T)
                {
                    yield return (T)Child;
                }
                foreach (T Grandchild in getAll<T>(Child))
                {
                    yield return Grandchild;
                }
            }
        }

        // Mono の Application.ExitThread はこのスレッドのフォームを閉じるが、
        // Application.Run を終わらせないので、スレッドは待たずに残す
        public void Dispose()
        {
            act(Application.ExitThread);
            // The current directory is moved out of Folder before the folder and everything in it
            // is deleted.
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(Folder, true);
        }
    }
}
