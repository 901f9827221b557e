using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.DataEntry;

namespace ProcessManagement.Forms.Master
    {
    /// <summary>
    /// 法人格マスタクラス
    /// </summary>
    public class FrmBusinessTypeMaster : System.Windows.Forms.Form
        {
        /// <summary>
        /// 一覧表示行数
        /// </summary>
        private const Int32 s_ListMaxLineCount = 53;

        /// <summary>
        /// データの変更を判定する
        /// </summary>
        bool m_bChengeAns = false;

        /// <summary>
        /// 登録件数
        /// </summary>
        int m_initDataCount = 0;

        /// <summary>
        /// 一覧表示カラム
        /// </summary>
        private enum DispColumn : int
            {
            /// <summary>
            /// 表示順番
            /// </summary>
            DisplayOrder = 0,

            /// <summary>
            /// キー項目（法人格コード）
            /// </summary>
            BusinessTypeCode,

            /// <summary>
            /// 名称
            /// </summary>
            NameString,
            }

        /// <summary>
        /// ダイアログとして使用するかを設定するプロパティです
        /// </summary>
        public bool DialogUsed
            {
            set
                {
                m_DialogFlg = value;
                }
            }

        /// <summary>
        /// ダイアログ判断FLG
        /// </summary>
        bool m_DialogFlg = false;

        /// <summary>
        /// "法人格名称"
        /// </summary>
        public string BusinessTypeName
            {
            get
                {
                return this.m_BusinessTypeName;
                }            
            }
        string m_BusinessTypeName = string.Empty;

        /// <summary>
        /// "法人格キー"
        /// </summary>
        public int BusinessTypeCode
            {
            get
                {
                return this.m_BusinessTypeCode;
                }            
            }
        int m_BusinessTypeCode = 0;

        /// <summary>
        /// 終了ボタン使用FLG
        /// </summary>
        bool m_EndButton = false;

        /// <summary>
        /// 編集不可FLG
        /// </summary>
        bool m_EditLock = false;

        /// <summary>
        /// 編集不可FLGプロパティ
        /// </summary>
        public bool EditLock
            {
            get
                {
                return this.m_EditLock;
                }
            set
                {
                this.m_EditLock = value;
                }
            }

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// フォーム起動
        /// </summary>
        public FrmBusinessTypeMaster()
            {
            InitializeComponent();
            }

        /// <summary>
        /// フォーム削除時
        /// </summary>
        ~FrmBusinessTypeMaster()
            {
            try
                {
                GC.Collect();
                }
            catch (Exception ex)
                {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                }
            }

        #region イベント

        #region フォームイベント

        /// <summary>
        /// フォーム閉じるイベント
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="FormClosingEventArgs"/></param>
        private void FrmBusinessTypeMaster_FormClosing(object sender, FormClosingEventArgs e)
            {
            if (m_EndButton) return;

            if (m_bChengeAns)
                {
                if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？", "終了確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                    e.Cancel = true;
                    return;
                    }
                }

            ClsExcute.BackProcess();

            }

        /// <summary>
        /// 終了ボタンクリックイベント
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void btnEnd_Click(object sender, EventArgs e)
            {
            this.Close();
            }

        /// <summary>
        /// フォームロード
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void FrmBusinessTypeMaster_Load(object sender, EventArgs e)
            {

            this.InitDataLoad();

            if (m_DialogFlg)
                {
                this.SetBounds(this.Left, this.Top, this.Width - 40, this.Height, BoundsSpecified.Width);
                }

            MaximizedBounds = new Rectangle(this.Left, this.Top, this.Width, this.Height);

            this.ButtonVisble(this);

            // 編集不可の場合
            if (m_EditLock)
                {
                //画面のデータを全て編集不可にする
                this.ExecReadOnly();
                }

            }
        #endregion

        #region フィールドメソッド

        /// <summary>
        /// 指定インデックスの行のクリア
        /// </summary>
        /// <param name="iIndex">行インデックス</param>
        private void SetRowClearData(int iIndex)
            {
            dgvMaster[(int)DispColumn.BusinessTypeCode, iIndex].Value = "";
            dgvMaster[(int)DispColumn.DisplayOrder, iIndex].Value = "";
            dgvMaster[(int)DispColumn.NameString, iIndex].Value = "";
            }

        /// <summary>
        /// 行番振り直し関数
        /// </summary>
        private void LineReNumbering()
            {
            int iLineNo = 1;

            foreach (DataGridViewRow r in dgvMaster.Rows)
                {
                if (!CommonMotions.chkObjectIsNull(r.Cells[(int)DispColumn.NameString].Value) &&
                    CommonMotions.cnvString(r.Cells[(int)DispColumn.NameString].Value).Length != 0)
                    {
                    // 非表示行以外
                    if (r.Visible)
                        {
                        r.Cells[(int)DispColumn.DisplayOrder].Value = (iLineNo++).ToString();
                        }
                    else
                        {
                        r.Cells[(int)DispColumn.DisplayOrder].Value = "0";
                        }
                    }
                }
            }

        /// <summary>
        /// 行追加ボタンClickイベント 
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void btnLineEntry_Click(object sender, EventArgs e)
            {
            if (dgvMaster.Rows.Count == 0)
                {
                if (MessageBox.Show("行を追加します", "追加確認",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                    {
                    return;

                    }

                dgvMaster.Rows.Add();
                // 指定インデックスの行クリア
                this.SetRowClearData(0);

                // 行番振り直し
                this.LineReNumbering();

                // 値変更におけるデータ登録確認
                this.valueChange(sender, e);

                dgvMaster.Focus();

                return;

                }

            // メッセージボックス表示 はい：後，いいえ：前
            BtnTextCustomMessageBox nextMessage = new BtnTextCustomMessageBox();
            nextMessage.ButtonText.No = "前へ追加";
            nextMessage.ButtonText.Yes = "後へ追加";
            nextMessage.ButtonText.Cancel = "キャンセル";
            DialogResult LBnYN = nextMessage.Show("行の前・後を選択してください。", "追加確認",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);

            if (LBnYN == DialogResult.Cancel)
                {
                return;
                }

            //現在選択されている行を取得
            int iSelectRow = dgvMaster.CurrentRow.Index;

            // 最下段行の場合
            if (iSelectRow == (dgvMaster.RowCount - 1))
                {

                if (LBnYN == DialogResult.No)
                    {
                    dgvMaster.Rows.Insert(iSelectRow);
                    }
                else if (LBnYN == DialogResult.Yes)
                    {
                    dgvMaster.Rows.Add();
                    iSelectRow = (dgvMaster.RowCount - 1);
                    }

                }
            else
                {
                // 行選択へ＋
                if (LBnYN != DialogResult.No)
                    {
                    iSelectRow++;
                    }

                dgvMaster.Rows.Insert(iSelectRow);

                }

            SetRowClearData(iSelectRow);

            // 行番振り直し
            this.LineReNumbering();

            // 値変更におけるデータ登録確認
            this.valueChange(sender, e);

            dgvMaster.Focus();

            }

        #endregion

        #region Gridイベント

        /// <summary>
        /// 値変更イベント
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void valueChange(object sender, EventArgs e)
            {
            m_bChengeAns = true;
            }

        /// <summary>
        /// CellValueChangedイベント
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="DataGridViewCellEventArgs"/></param>
        private void dgvMaster_CellValueChanged(object sender, DataGridViewCellEventArgs e)
            {

            //---------------------------------------------
            // 値チェック
            //---------------------------------------------
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // 値変更におけるデータ登録確認
            if (dgvMaster.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                return;

            DataGridViewEX gvMaster = (DataGridViewEX)sender;

            // 値変更におけるデータ登録確認
            dgvMaster.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = gvMaster.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            m_bChengeAns = true;

            }
        #endregion

        #region コントロールイベント

        /// <summary>
        /// 行削除ボタンClickイベント 
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void btnLineDelete_Click(object sender, EventArgs e)
            {
            IOMBusinessType db = new IOMBusinessType();

            try
                {
                if (CommonMotions.chkCellBlank(dgvMaster.CurrentRow.Cells[(int)DispColumn.NameString].Value))
                    {
                    return;
                    }

                // 削除後の再表示で未登録の変更は破棄されるため確認する
                if (m_bChengeAns && MessageBox.Show("データに変更があります、登録せずに削除してよろしいでしょうか？", "削除確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    {
                    return;
                    }

                if (MessageBox.Show("選択した行データを削除します。", "削除確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                    {
                    return;
                    }

                int lastDisplayRowIndex = dgvMaster.FirstDisplayedScrollingRowIndex;

                // データベースの接続を開く
                db.connect();

                // トランザクション開始
                db.beginTran();

                string strPrimarykey = db.CreatePrimarykeyString(CommonMotions.cnvInt(dgvMaster.CurrentRow.Cells[(int)DispColumn.BusinessTypeCode].Value));

                // 法人格テーブルより該当するデータを削除する
                if (!db.DeleteAction(strPrimarykey, false))
                    {
                    // ロールバック
                    db.rollback();
                    MessageBox.Show("削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }

                // コミット
                db.commit();

                CommonMotions.RemoveEndMessage("法人格情報行");

                // 一覧の表示
                if (!this.DispGridData()) return;

                dgvMaster.FirstDisplayedScrollingRowIndex = lastDisplayRowIndex;

                m_bChengeAns = false;

                }
            catch (Exception ex)
                {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                }
            finally
                {
                db.close();
                db = null;
                }
            }

        /// <summary>
        /// 登録ボタンClickイベント 
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void btnDataEntry_Click(object sender, EventArgs e)
            {
            try
                {
                // 入力エラーチェック
                if (!this.DispFeildCheck())
                    {
                    return;
                    }

                // 確認メッセージ
                if (MessageBox.Show("表示中のデータを登録します。", "登録確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                    return;
                    }

                int lastDisplayRowIndex = dgvMaster.FirstDisplayedScrollingRowIndex;

                // データ登録とメッセージの表示
                if (!this.BusinessTypeMasterDataEntry())
                    {
                    return;
                    }
                CommonMotions.EntryEndMessage("法人格情報");

                // 一覧の表示
                if (!this.DispGridData())
                    {
                    return;
                    }

                dgvMaster.FirstDisplayedScrollingRowIndex = lastDisplayRowIndex;

                m_bChengeAns = false;

                }
            catch (Exception ex)
                {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                }

            }

        #region フィールドメソッド

        /// <summary>
        /// CellEnter イベントを取得する
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="DataGridViewCellEventArgs"/></param>
        private void dgvMaster_CellEnter(object sender, DataGridViewCellEventArgs e)
            {
            try
                {
                DataGridViewEX gvMaster = (DataGridViewEX)sender;
                if (gvMaster.CurrentCell.ReadOnly)
                    {
                    return;
                    }

                if (gvMaster.Columns[e.ColumnIndex].Name.Equals("Column3"))
                    {
                    gvMaster.ImeMode = ImeMode.On;
                    }
                else
                    {
                    gvMaster.ImeMode = ImeMode.Disable;
                    }

                }
            catch (Exception exc)
                {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exc.Message);
                }
            }

        /// <summary>
        /// 表示順UpClickイベント 
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void btnDispUp_Click(object sender, EventArgs e)
            {
            //----------------------
            // 1行目の場合
            //----------------------
            try
                {
                if (dgvMaster.CurrentRow.Index == 0)
                    {
                    return;
                    }

                int Row = dgvMaster.CurrentRow.Index;

                if (Row == 0)
                    {
                    return;
                    }

                // 前の行の名称が空の場合はアップしない
                if (CommonMotions.chkObjectIsNull(dgvMaster.Rows[Row - 1].Cells[(int)DispColumn.NameString].Value))
                    {
                    return;
                    }

                // 他の行とコピー
                dgvMaster.GridRowUpAction((int)DispColumn.BusinessTypeCode, (int)DispColumn.NameString);

                // 値変更におけるデータ登録確認
                m_bChengeAns = true;

                }
            catch (Exception ex)
                {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                }
            }

        /// <summary>
        /// 表示順DownClickイベント 
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void btnDispDown_Click(object sender, EventArgs e)
            {
            try
                {
                //----------------------
                // 最終行の場合
                //----------------------
                if ((dgvMaster.CurrentRow.Index + 1) == dgvMaster.Rows.Count)
                    {
                    return;
                    }

                int Row = dgvMaster.CurrentRow.Index;

                if (CommonMotions.chkObjectIsNull(dgvMaster.Rows[Row + 1].Cells[(int)DispColumn.NameString].Value))
                    {
                    return;
                    }

                // 後の行の名称が空白の場合はダウンしない
                if (CommonMotions.cnvString(dgvMaster.Rows[Row + 1].Cells[(int)DispColumn.NameString].Value) == "")
                    {
                    return;
                    }

                // 他の行とコピー
                dgvMaster.GridRowDownAction((int)DispColumn.BusinessTypeCode, (int)DispColumn.NameString);

                // 値変更におけるデータ登録確認
                m_bChengeAns = true;

                }
            catch (Exception ex)
                {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                }

            }
        #endregion

        #region Gridイベント
        /// <summary>
        /// CellClickイベント
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="DataGridViewCellEventArgs"/></param>
        private void dgvMaster_CellClick(object sender, DataGridViewCellEventArgs e)
            {
            if (m_EditLock)
                {
                return;
                }

            dgvMaster_CellDoubleClick(sender, e);
            }

        /// <summary>
        /// CellDoubleClickイベント
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="DataGridViewCellEventArgs"/></param>
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
            {
            //ダイアログ呼び出し以外の場合
            if (m_DialogFlg == false)
                {
                return;
                }

            if (e.RowIndex < 0)
                {
                return;
                }

            DataGridViewEX gvMaster = (DataGridViewEX)sender;

            //選択行の法人格を取得
            m_BusinessTypeCode = CommonMotions.cnvInt(gvMaster.Rows[e.RowIndex].Cells[(int)DispColumn.BusinessTypeCode].Value);

            //選択行の法人格名称を取得
            m_BusinessTypeName = CommonMotions.cnvString(gvMaster.Rows[e.RowIndex].Cells[(int)DispColumn.NameString].Value);

            this.btnEnd_Click(sender, e);

            }
        #endregion

        /// <summary>
        /// フォーム・キーダウンイベント
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="KeyEventArgs"/></param>
        private void FrmBusinessTypeMaster_KeyDown(object sender, KeyEventArgs e)
            {
            // 項目に一致する
            if (this.ActiveControl.Name.Equals(dgvMaster.Name))
                {
                // 最終行の場合
                GridLastLine();
                return;
                    }

            }

        #endregion

        #endregion

        #region メソッド
        /// <summary>
        /// 初期表示ロード時処理
        /// </summary>
        private void InitDataLoad()
            {
            try
                {
                // グリッドを初期化する
                dgvMaster.Rows.Clear();

                // 一覧の表示
                if (!this.DispGridData())
                    {
                    return;
                    }

                if (m_DialogFlg)
                    {
                    label1.Text = "法人格マスタ検索一覧";
                    }

                // 値変更におけるデータ登録確認
                m_bChengeAns = false;

                }
            catch (Exception ex)
                {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                }
            }

        /// <summary>
        /// フィールドエラーチェック
        /// </summary>
        /// <returns>TRUE:項目エラーなし FALSE:項目エラー有</returns>
        private bool DispFeildCheck()
            {
            bool blnMasterIsOk = true;
            bool blnRowIsOK = true;

            try
                {
                /************************/
                /* 一覧項目チェック     */
                /************************/
                foreach (DataGridViewRow r in dgvMaster.Rows)
                    {
                    //行エラー状態初期化
                    blnRowIsOK = true;

                    if (r.Cells[(int)DispColumn.NameString].Value != null)
                        {
                        // 法人格の名称チェック
                        blnRowIsOK = CommonMotions.chkStringLength(
                            r.Cells[(int)DispColumn.NameString].Value.ToString(),
                            100, false);
                        }

                    //法人格名称エラー時の処理
                    CommonMotions.chgBackColor(r.Cells[(int)DispColumn.NameString], blnRowIsOK, false);

                    //総合エラー状態を更新
                    blnMasterIsOk = blnMasterIsOk && blnRowIsOK;
                    }

                if (!blnMasterIsOk)
                    {
                    MessageBox.Show("入力エラーがあります、確認してください。", "データ確認",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                return blnMasterIsOk;

                }
            catch (Exception ex)
                {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
                }
            }

        /// <summary>
        /// 法人格格マスタ登録
        /// </summary>
        /// <returns></returns>
        private bool BusinessTypeMasterDataEntry()
            {
            IOMBusinessType db = new IOMBusinessType();

            try
                {
                int iCnt = 0; // 有効行カウント用
                // 表示順番の振り直し
                foreach (DataGridViewRow r in dgvMaster.Rows)
                    {
                    if (!CommonMotions.chkObjectIsNull(r.Cells[(int)DispColumn.NameString].Value))
                        {
                        r.Cells[(int)DispColumn.DisplayOrder].Value = (++iCnt).ToString();
                        }
                    }

                // データベースの接続を開く
                db.connect();

                // トランザクション開始
                db.beginTran();

                foreach (DataGridViewRow r in dgvMaster.Rows)
                    {
                    if (!CommonMotions.chkObjectIsNull(r.Cells[(int)DispColumn.NameString].Value) &&
                        CommonMotions.cnvString(r.Cells[(int)DispColumn.NameString].Value).Length != 0)
                        {
                        // 法人格マスタクラスのインスタンスを生成
                        BusinessTypeMaster aMode = new BusinessTypeMaster();

                        // フィールドに値を設定する
                        // 法人格Keyセット
                        if (CommonMotions.chkCellBlank(r.Cells[(int)DispColumn.BusinessTypeCode].Value))
                            {
                            aMode.BusinessTypeCode = (db.SelectMaxBusinessTypeKeyCount(string.Empty,false) + 1);
                            }
                        else
                            {
                            aMode.BusinessTypeCode = CommonMotions.cnvInt(r.Cells[(int)DispColumn.BusinessTypeCode].Value);
                            }

                        // 表示順番セット
                        aMode.DisplayOrder = CommonMotions.cnvInt(r.Cells[(int)DispColumn.DisplayOrder].Value);

                        // 法人格名称セット
                        aMode.BusinessTypeName = CommonMotions.cnvString(r.Cells[(int)DispColumn.NameString].Value);

                        string strPrimarykey = db.CreatePrimarykeyString(aMode.BusinessTypeCode);

                        // 既存データの有無を確認する
                        List<BusinessTypeMaster> rowList = new List<BusinessTypeMaster>();
                        if (!db.SelectAction(strPrimarykey, ref rowList, false))
                            {
                            // ロールバック
                            db.rollback();
                            MessageBox.Show("登録確認に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                            }

                        if (rowList.Count == 0)
                            {
                            rowList.Clear();      // リストをクリア
                            rowList.Add(aMode);   // リストに行クラスを格納

                            if (!db.InsertAction(rowList, false))
                                {
                                // ロールバック
                                db.rollback();
                                MessageBox.Show("登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                                }

                            }

                        else
                            {
                            // 法人格の該当データを更新する
                            if (!db.UpdateAction(strPrimarykey, aMode, false))
                                {
                                // ロールバック
                                db.rollback();
                                MessageBox.Show("更新に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                                }

                            }

                        }

                    }

                // コミット
                db.commit();
                return true;

                }
            catch (Exception ex)
                {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
                }
            finally
                {
                // データベースの接続を閉じる
                db.close();
                db = null;
                }

            }

        /// <summary>
        /// 指定データを一覧に表示する
        /// </summary>
        /// <returns></returns>
        private Boolean DispGridData()
            {
            IOMBusinessType db = new IOMBusinessType();
            List<BusinessTypeMaster> selectData = new List<BusinessTypeMaster>();

            try
                {
                // グリッドを初期化する
                dgvMaster.Rows.Clear();

                // キー条件文字列の作成、選択
                String strKeyCnd = " Order By DisplayOrder ASC";

                // 選択してテーブル
                if (!db.SelectAction(strKeyCnd, ref selectData, true))
                    {
                    return false;
                    }

                // 選択結果を取得
                Int32 iNo = 0;
                foreach (BusinessTypeMaster rslt in selectData)
                    {
                    dgvMaster.Rows.Add(
                        iNo + 1,
                        rslt.BusinessTypeCode,
                        rslt.BusinessTypeName.ToString());
                        
                    //ToolTip表示用に値を入れる
                    dgvMaster.Rows[iNo++].Cells[(int)DispColumn.NameString].ToolTipText = rslt.BusinessTypeName;

                    }

                // 行番振り直し
                this.LineReNumbering();

                if (dgvMaster.Rows.Count <= CommonDefine.s_MaxInitLineCountMastamente)
                    {
                    // 表示クライン数まで行挿入する
                    int iMax = CommonDefine.s_MaxInitLineCountMastamente - dgvMaster.Rows.Count;
                    for (int i = 0; i < iMax; i++)
                        {
                        dgvMaster.Rows.Add();
                        }
                    }

                dgvMaster.Rows.Add();
                SetRowClearData(dgvMaster.Rows.Count - 1);


                m_initDataCount = selectData.Count;

                }

            catch (Exception ex)
                {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                }
            finally
                {
                db.close();
                db = null;
                }
            return true;
            }

        /// <summary>
        /// 無効コントロールOff
        /// </summary>
        /// <param name="Parent">親コントロール</param>
        private void ButtonVisble(Control Parent)
            {
            bool bVisible = true;

            if (m_DialogFlg)
                {
                // 表示FLG
                bVisible = false;
                }
            else
                {
                bVisible = true;
                }

            // ボタンのみ表示/非表示
            foreach (Control ctr in Parent.Controls)
                {
                if (ctr.GetType().Equals(typeof(Button)) && !ctr.Name.Equals(btnEnd.Name))
                    {
                    ctr.Visible = bVisible;
                    }
                }

            dgvMaster.ReadOnly = m_DialogFlg;
            }

        #region FormKeyDownから分離

        /// <summary>
        /// 最終行を追加する
        /// </summary>
        private void GridLastLine()
            {

            if (dgvMaster.CurrentCell.RowIndex == (int)(dgvMaster.Rows.Count - 1) &&
                dgvMaster.CurrentCell.ColumnIndex == (int)DispColumn.NameString)
                {
                dgvMaster.Rows.Add();
                SetRowClearData(dgvMaster.Rows.Count - 1);

                this.LineReNumbering();
                }
            }
        #endregion

        /// <summary>
        /// 編集無効
        /// </summary>
        private void ExecReadOnly()
            {
            try
                {
                // ボタンのみ使用不可とする
                foreach (Control ctr in this.Controls)
                    {
                    if (ctr.GetType().Equals(typeof(Button)) && !ctr.Name.Equals(btnEnd.Name))
                        {
                        ctr.Visible = false;
                        }
                    }
                dgvMaster.ReadOnly = true;
                }
            catch (Exception ex)
                {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                }
            }
        #endregion

        #region ヘルプ画面起動制御
        /// <summary>
        /// ヘルプフォーム
        /// </summary>
        FrmHelp helpfrm;

        // =================================
        // ヘルプ画面起動時処理
        // =================================
        /// <summary>
        /// ヘルプボタンClickイベント
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void btnHelp_Click(object sender, EventArgs e)
            {
            try
                {
                //-----------------
                // 多重起動防止
                //-----------------
                if (helpfrm != null)
                    {
                    return;
                    }

                //---------------
                // ヘルプ画面起動
                //---------------
                helpfrm = new FrmHelp();
                helpfrm.FormClosed += FrmHelp_FormClosed;
                helpfrm.ProcessNo = 111;

                //-----------------
                // ヘルプ画面表示
                //-----------------
                helpfrm.Show(this);
                }
            catch (Exception ex)
                {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);

                helpfrm.Dispose();
                helpfrm = null;

                }
            }

        // =================================
        // ヘルプ画面Closeイベント
        // =================================
        /// <summary>
        /// ヘルプ画面Closeイベント
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
            {
            try
                {
                //--------------------
                // ヘルプ画面インスタンス削除
                //--------------------
                helpfrm.Dispose();
                helpfrm = null;

                GC.Collect();

                this.Activate();

                }
            catch (Exception ex)
                {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                }
            }

        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
            {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnLineEntry = new System.Windows.Forms.Button();
            this.btnLineDelete = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvMaster = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDispDown = new System.Windows.Forms.Button();
            this.btnDispUp = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.BackColor = System.Drawing.Color.Green;
            this.btnDataEntry.ForeColor = System.Drawing.Color.White;
            this.btnDataEntry.Location = new System.Drawing.Point(144, 650);
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Size = new System.Drawing.Size(120, 30);
            this.btnDataEntry.TabIndex = 1;
            this.btnDataEntry.Text = "登\u3000録";
            this.btnDataEntry.UseVisualStyleBackColor = false;
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            // 
            // btnLineEntry
            // 
            this.btnLineEntry.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.btnLineEntry.Location = new System.Drawing.Point(272, 650);
            this.btnLineEntry.Name = "btnLineEntry";
            this.btnLineEntry.Size = new System.Drawing.Size(120, 30);
            this.btnLineEntry.TabIndex = 2;
            this.btnLineEntry.Text = "追\u3000加";
            this.btnLineEntry.UseVisualStyleBackColor = false;
            this.btnLineEntry.Click += new System.EventHandler(this.btnLineEntry_Click);
            // 
            // btnLineDelete
            // 
            this.btnLineDelete.BackColor = System.Drawing.Color.Red;
            this.btnLineDelete.ForeColor = System.Drawing.Color.White;
            this.btnLineDelete.Location = new System.Drawing.Point(400, 650);
            this.btnLineDelete.Name = "btnLineDelete";
            this.btnLineDelete.Size = new System.Drawing.Size(120, 30);
            this.btnLineDelete.TabIndex = 3;
            this.btnLineDelete.Text = "削\u3000除";
            this.btnLineDelete.UseVisualStyleBackColor = false;
            this.btnLineDelete.Click += new System.EventHandler(this.btnLineDelete_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(528, 650);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.TabIndex = 4;
            this.btnEnd.Text = "終\u3000了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(100, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(500, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = "法\u3000人\u3000格\u3000登\u3000録";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvMaster
            // 
            this.dgvMaster.AllowUserToAddRows = false;
            this.dgvMaster.AllowUserToDeleteRows = false;
            this.dgvMaster.AllowUserToResizeColumns = false;
            this.dgvMaster.AllowUserToResizeRows = false;
            this.dgvMaster.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.dgvMaster.Location = new System.Drawing.Point(8, 40);
            this.dgvMaster.Name = "dgvMaster";
            this.dgvMaster.RowHeadersWidth = 20;
            this.dgvMaster.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvMaster.RowTemplate.Height = 21;
            this.dgvMaster.Size = new System.Drawing.Size(640, 602);
            this.dgvMaster.TabIndex = 0;
            this.dgvMaster.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellClick);
            this.dgvMaster.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellDoubleClick);
            this.dgvMaster.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellEnter);
            this.dgvMaster.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellValueChanged);
            // 
            // Column1
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Column1.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column1.HeaderText = "№";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "キー項目";
            this.Column2.Name = "Column2";
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Visible = false;
            // 
            // Column3
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Column3.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column3.HeaderText = "名\u3000  称";
            this.Column3.Name = "Column3";
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 500;
            // 
            // btnDispDown
            // 
            this.btnDispDown.Font = new System.Drawing.Font("ＭＳ 明朝", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDispDown.Location = new System.Drawing.Point(653, 300);
            this.btnDispDown.Name = "btnDispDown";
            this.btnDispDown.Size = new System.Drawing.Size(40, 40);
            this.btnDispDown.TabIndex = 22;
            this.btnDispDown.Text = "▼";
            this.btnDispDown.UseVisualStyleBackColor = true;
            this.btnDispDown.Click += new System.EventHandler(this.btnDispDown_Click);
            // 
            // btnDispUp
            // 
            this.btnDispUp.Font = new System.Drawing.Font("ＭＳ 明朝", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDispUp.Location = new System.Drawing.Point(653, 236);
            this.btnDispUp.Name = "btnDispUp";
            this.btnDispUp.Size = new System.Drawing.Size(40, 40);
            this.btnDispUp.TabIndex = 21;
            this.btnDispUp.Text = "▲";
            this.btnDispUp.UseVisualStyleBackColor = true;
            this.btnDispUp.Click += new System.EventHandler(this.btnDispUp_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.BackColor = System.Drawing.Color.Black;
            this.btnHelp.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Location = new System.Drawing.Point(669, 0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(30, 30);
            this.btnHelp.TabIndex = 117;
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "？";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FrmBusinessTypeMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(700, 687);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnDispDown);
            this.Controls.Add(this.btnDispUp);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnLineEntry);
            this.Controls.Add(this.btnLineDelete);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.dgvMaster);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FrmBusinessTypeMaster";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBusinessTypeMaster_FormClosing);
            this.Load += new System.EventHandler(this.FrmBusinessTypeMaster_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBusinessTypeMaster_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).EndInit();
            this.ResumeLayout(false);

            }

        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvMaster;
        private System.Windows.Forms.Button btnDataEntry;
        private System.Windows.Forms.Button btnLineEntry;
        private System.Windows.Forms.Button btnLineDelete;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDispDown;
        private System.Windows.Forms.Button btnDispUp;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.Button btnHelp;

        #endregion
        }
    }
