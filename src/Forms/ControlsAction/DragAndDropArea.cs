namespace ProcessManagement.Forms.ControlsAction
{
    //
    // 概要:
    //     指定したドラッグアクションを実行できる、ユーザー インターフェイス (UI) の領域を表す値。
    public enum DragAndDropArea
    {
        //
        // 概要:
        //     なし
        None = 0,
        //
        // 概要:
        //     上方向へのドラッグ
        Top = 1,
        //
        // 概要:
        //     下方向へのドラッグ
        Bottom = 2,
        //
        // 概要:
        //     左方向へのドラッグ
        Left = 4,
        //
        // 概要:
        //     右方向へのドラッグ
        Right = 8,
        //
        // 概要:
        //     すべての方向へのドラッグ
        All = 15,
    }
}
