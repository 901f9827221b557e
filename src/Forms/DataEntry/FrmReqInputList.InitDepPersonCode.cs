/*
 * Sets the department and person filters at load. It uses either the state that SubProcessExecute
 * saved when this list last opened the next screen, or the login user's own department and person.
 * It runs after the combos are filled and before InitDataLoad, so the first query already uses
 * these selections.
 */
namespace ProcessManagement.Forms.DataEntry
{
    using System;
    using CustomControls;
    using Common;

    /// <summary>
    /// 更新系メニュー：請求書作成用依頼書一覧クラス
    /// </summary>
    public partial class FrmReqInputList
    {
        /// <summary>
        /// 部署と担当者の初期値セット
        /// </summary>
        private void InitDepPersonCode()
        {
            try
            {
                int nExecutePoint = ClsExcute.GetNowProcessPoint();

                // 引き継いだパラメータがあれば load 時点で復元
                if ( ClsExcute.ProcControlPara[nExecutePoint].StringSaveParameter.Count > 0 )
                {
                    // 営業期の復元
                    this.numUDConstPro.Value = CommonMotions.cnvInt( ClsExcute.ProcControlPara[nExecutePoint].StringSaveParameter[0] );

                    // Rebuilt after the period is restored, so the department list matches that
                    // period.
                    SetcmbDepartment();
                    // The flag is saved only when 工事 was checked. Otherwise the radio buttons keep
                    // their current state.
                    if ( ClsExcute.ProcControlPara[nExecutePoint].BoolSaveParameter.Count > 0 && ClsExcute.ProcControlPara[nExecutePoint].BoolSaveParameter[0] )
                    {
                        this.radioButton2.Checked = true;
                    }
                    if ( ClsExcute.ProcControlPara[nExecutePoint].IntSaveParameter.Count > 0 )
                    {
                        this.cmbDepartment.SelectedValue = ClsExcute.ProcControlPara[nExecutePoint].IntSaveParameter[0];
                    }
                    // Persons are reloaded for the restored department before the saved person is
                    // selected.
                    SetcmbPersons();
                    if ( ClsExcute.ProcControlPara[nExecutePoint].IntSaveParameter.Count > 1 )
                    {
                        this.cmbConstructionPerson.SelectedValue = ClsExcute.ProcControlPara[nExecutePoint].IntSaveParameter[1];
                    }
                }
                // 引き継いだパラメータがない場合
                else
                {
                    // 部署が複数あり、ランク3以外の場合は初期選択しない
                    int INDEX_3 = 3;
                    // With several departments, only users of the SecurityRankList[3] rank get
                    // their own department and person preselected. GetDepartmentCode still reports
                    // 0 for that rank.
                    if ( this.cmbDepartment.Items.Count > 2 )
                    {
                        if ( CommonMotions.LoginUserSecurity.SecRank != CommonDefine.SecurityRankList[INDEX_3].Key )
                        {
                            return;
                        }
                    }

                    // 部署と担当者をログインユーザに合わせる
                    this.cmbDepartment.SelectedValue = CommonMotions.LoginUserData.DepartmentCode;
                    // The person list is rebuilt for the login department first, so the login
                    // person is available to select.
                    SetcmbPersons();
                    this.cmbConstructionPerson.SelectedValue = CommonMotions.LoginUserData.PersonCode;
                }
            }
            catch ( Exception err )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), err.Message );
            }
        }
    }
}
