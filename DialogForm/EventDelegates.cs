using System;

namespace ZalnoVan {
  //used Delegate to the repayment of event information from the button

  /// <summary>
  /// Commandボタンからイベント情報返信時に利用するためのデリゲート
  /// </summary>
  /// <param name="o">オブジェクト名</param>
  /// <param name="ea">イベント引数</param>
  public delegate void CommandEventDelegate(
                         Object    o
                       , EventArgs ea
                     );

    /// <summary>
    /// Same signature as CommandEventDelegate, but a distinct type, so an instance of one cannot be
    /// assigned to the other.
    /// </summary>
    public delegate void MessageEventDelegate(
                           Object    o
                         , EventArgs ea
                       );

    /// <summary>
    /// Also (Object, EventArgs); one method can serve all three.
    /// </summary>
    public delegate void OperationEventDelegate (
                           Object    o
                         , EventArgs ea
                       );
}
