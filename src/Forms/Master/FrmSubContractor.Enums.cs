/*
 * Shared declarations for the subcontractor form: a class-wide logger, enums that name positions
 * by number (input controls, data display rows, list grid columns, mail grid columns), a corporate
 * status text table, and length limits and state fields. Each enum counts up from zero in
 * declaration order, so inserting or reordering a member shifts every later value.
 */
using System.Windows.Forms;
using ProcessManagement.Common;

namespace ProcessManagement.Forms.Master
{
  public partial class FrmSubContractor
  : Form

  {
    /// <summary>
    /// The logger is named after the declaring type through reflection, and being static it is
    /// shared by every instance of the form.
    /// </summary>
    private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// CompanyCode is 0 and each member adds one, so TransferFees, the last of fifty members, is
    /// 49.
    /// </summary>
    private enum DispCtrl
    {
      CompanyCode,
      CorporateStatusName,
      CompanyName,
      CEOPositionName,
      CEOName1,
      CEOName2,
      ContactPersonName1,
      ContactPersonName2,
      ZipCode,
      Address1,
      Address2,
      Address3,
      CellPhoneNumber,
      PhoneNumber,
      FaxNumber,
      MailAddress,
      GridMail,
      btnMailAdd,
      btnMailDel,
      JapaneseSyllabary,
      StartDate,
      Note,
      EditMode,
      btnSerchZip,
      PointNone,
      PointFront,
      PointRear,
      GridJobItem,
      btnJobItemAdd,
      btnJobItemDelte,
      GridJobLink,
      btnJobLinkAdd,
      btnJobLinkDelte,
      PaymentNormal,
      PaymentLabour,
      PaymentDoubleKind,
      CompanyNameKana,
      CEONameKana1,
      CEONameKana2,
      ContactPersonNameKana1,
      ContactPersonNameKana2,
      LoginID,
      LoginPassword,
      BankCode,
      BankName,
      BranchCode,
      BranchName,
      AccountNo,
      AccountName,
      TransferFees
    };

    /// <summary>
    /// Blank members still take a value, so they keep the gaps between groups; Code is 0 and
    /// TransferFees, the sixtieth member, is 59.
    /// </summary>
    private enum DspDataRowDef
    {
      Code = 0,
      Blank1,
      StatusName,
      StatusPoint,
      CompanyNameKana,
      CompanyName,
      GojyuOn,
      Blank2,
      CeoPosition,
      CeoNameKana,
      CeoName,
      Blank3,
      ContactNameKana,
      ContactName,
      ContactTel,
      Blank4,
      ZipCode,
      Address1,
      Address2,
      Address3,
      CompanyTel,
      CompanyFax,
      Blank5,
      CompanyMail,
      CompanyMail1,
      CompanyMail2,
      CompanyMail3,
      CompanyMail4,
      CompanyMail5,
      /// <summary>
      /// CompanyMailBtnRow follows CompanyMail and the five CompanyMail1 to CompanyMail5 rows, one
      /// per mail line.
      /// </summary>
      CompanyMailBtnRow,
      Blank5_5,
      labourKind,
      Blank6,
      Item1,
      Item2,
      Item3,
      Item4,
      Blank7,
      JobCategory1,
      JobCategory2,
      JobCategory3,
      JobCategory4,
      Blank8,
      Biko1,
      Biko2,
      Biko3,
      Blank9,
      WebInfo1,
      WebInfo2,
      WebInfo3,
      Blank10,
      BankInfo1,
      BankInfo2,
      BankInfo3,
      BankInfo4,
      BankInfo5,
      BankInfo6,
      BankInfo7,
      BankInfo8,
      TransferFees
    };

    /// <summary>
    /// Values are explicit and run 0 to 6, so this enum does not depend on member order.
    /// </summary>
    private enum GridColumn
    {
      No = 0,
      CompanyCode = 1,
      CotporateStatus = 2,
      CompanyName = 3,
      CEOName = 4,
      InitSet = 5,
      ChangeMark = 6
    };

    /// <summary>
    /// Index 0 holds a different word, while indexes 1 and 2 hold the same text, so two index
    /// values map to one display name.
    /// </summary>
    private static readonly string[] CStatus = { "個人", "法人", "法人" };
    
    /// <summary>
    /// SeqNo is 0, MailAdds is 2, and the four check columns take 3 to 6.
    /// </summary>
    private enum MailGridColDef {
      SeqNo,
      DispNo,
      MailAdds,
      Check1,
      Check2,
      Check3,
      Check4
    }

    /// <summary>備考の最大文字数</summary>
    private const int s_NoteLength = 300;
    /// <summary>口座名の最大文字数</summary>
    private const int s_BankAccountNameLength = 30;
    /// <summary>検索条件の結合</summary>
    private const string s_SQLAND = "AND";
    /// <summary>登録件数</summary>
    private int m_initDataCount = 0;
    /// <summary>子フォームとして終了ボタンで閉じた</summary>
    private bool m_EndButton = false;

    /// <summary>一覧の絞込み定義</summary>
    private static class CConsts
    {
      /// <summary>絞込みコンボの並び（SQL条件の順）</summary>
      public enum CmbIndex { Item, JapaneseSyllabary, Labour, Max }
      /// <summary>法人格の表示位置（CorporateStatusPoint）</summary>
      public enum CorporateStatusNameIndex { None, Display, Rear }
    }

  }
}
