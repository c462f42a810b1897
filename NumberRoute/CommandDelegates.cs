using System;

namespace NumberRoute {
	
	//ゲーム実行部分に設ける関数の型です\\
	public delegate void NRPuzzleEventDelegate(Object o, EventArgs ea);
	
	//メッセージ表示部分に設ける関数の型です\\
	public delegate void MessageEventDelegate(Object o, EventArgs ea);
	
	//次数操作部分に設ける関数の型です\\
	public delegate void CommandEventDelegate(Object o, EventArgs ea);
	
	//盤面操作部分に設ける関数の型です\\
	public delegate void OperationEventDelegate(Object o, EventArgs ea);
}
