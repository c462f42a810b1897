/*
 * Runs the command chosen on the main form and keeps the saved-game files in step with it. The
 * selected command index picks one branch: a new game at the chosen level, a retry or a fresh
 * board, save and exit, load, or delete the save. Saving first deletes the existing save files,
 * then writes five files in SAVE_DATA order: level, start board, current board, move counts and
 * per-level scores.
 */
namespace NumberRoute {
  using System;

  internal static partial class Program {

    ////// 操作イベント定義 -----------------------------------------

    //MainForm実行イベント　押されたコマンドの処理
    private static void onMainFormExecution(Object o, EventArgs e) {
      // Cases 0 to 4 follow the order of the main form's commands; any other index does nothing.
      switch (MainForm.SelectCommand) {
        //ゲームの難易度を選択　選択したレベルで新規ゲーム
        case 0:
          setNewGame();
          setGameDisplay();
          // Both result dialogs are closed so a message from the finished game does not stay over
          // the new board.
          PerfectGameMessage.showDialog(false);
          GameClearedMessage.showDialog(false);
          break;
        //挑戦するゲームを選択
        case 1:
          // Command 1's menu text decides between replaying the current board and drawing a new
          // one.
          if (MainForm.getItem(1) == RETRY_CHOICE_TEXT) {
            //開始時の盤面と移動回数に戻す
            PlayingForm.initLabel();
            // The labels are reset before the saved start numbers are loaded, and the move count
            // goes back to zero.
            PlayingForm.setLabelNumber(LabelNumberOfStart);
            PlayingTimes = 0;
            setTimesText();
          } else {
            setNewGame();
          }
          PerfectGameMessage.showDialog(false);
          GameClearedMessage.showDialog(false);
          break;
        //挑戦中のゲームを保存して終了
        case 2:
          writeSaveGame();
          // The process ends at once after saving, so nothing after this call runs.
          Environment.Exit(0);
          break;
        //保存していたゲームを読込
        case 3:
          setSaveGame();
          setGameDisplay();
          PerfectGameMessage.showDialog(false);
          GameClearedMessage.showDialog(false);
          break;
        //保存していたゲームを削除
        case 4:
          deleteSaveGame();
          // With the files gone, load and delete are disabled and the save choice leaves the title
          // menu, so a missing save cannot be picked.
          MainForm.setEnabled(3, false);
          MainForm.setEnabled(4, false);
          OpeningForm.removeItem(SAVE_CHOICE_TEXT);
          break;
      }
    }

    //セーブゲームの保存　setSaveGameで読込む形式
    private static void writeSaveGame() {
      //Dataフォルダの作成と古いデータの削除
      MethodsOfFile.createDirectory(DATA_DIRECTORY);
      deleteSaveGame();
      //レベルの保存
      MethodsOfFile.writeToNewFile(DATA_DIRECTORY, SAVE_DATA[0], DATA_EXTENSION, LevelOfGame);
      //ゲームの保存(開始地点から)
      MethodsOfFile.writeToNewFile(DATA_DIRECTORY, SAVE_DATA[1], DATA_EXTENSION
        , getArrangementData(LabelNumberOfStart));
      //ゲームの保存(保存時から)
      MethodsOfFile.writeToNewFile(DATA_DIRECTORY, SAVE_DATA[2], DATA_EXTENSION
        , getArrangementData(PlayingForm.getLabelNumber()));
      //移動回数の保存
      MethodsOfFile.writeToNewFile(DATA_DIRECTORY, SAVE_DATA[3], DATA_EXTENSION
        , PlayingTimes + "," + MinPlayTimes);
      //ゲーム成績の保存
      string[] ScoreDatasAll = new string[CHOICE_TEXT_OF_LEVEL.Length];
      // One line per level, with its four scores joined by commas, for example "3,2,1,2".
      for (int i = 0; i < ScoreDatasAll.Length; i++) {
        ScoreDatasAll[i] = String.Join(",", ScoreOfPrePlayGame[i], ScoreOfPlayingGame[i]
          , ScoreOfPerfectGame[i], ScoreOfGameCleared[i]);
      }
      MethodsOfFile.writeToNewFile(DATA_DIRECTORY, SAVE_DATA[4], DATA_EXTENSION, ScoreDatasAll);
    }

    //盤面の数字を列ごとにカンマ区切りの文字列にする
    private static string[] getArrangementData(int[][] LabelNumber) {
      string[] ArrangementData = new string[LabelNumber.Length];
      for (int i = 0; i < LabelNumber.Length; i++) {
        // Each inner array becomes one comma-joined line, so a row {1, 0, 25} is written as
        // "1,0,25".
        ArrangementData[i] = String.Join(",", LabelNumber[i]);
      }
      return ArrangementData;
    }

    //セーブゲームの削除
    private static void deleteSaveGame() {
      for (int i = 0; i < SAVE_DATA.Length; i++) {
        MethodsOfFile.deleteFile(DATA_DIRECTORY, SAVE_DATA[i], DATA_EXTENSION);
      }
    }
  }
}
