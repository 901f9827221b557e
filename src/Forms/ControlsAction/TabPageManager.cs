/*
 * Shows and hides the pages of a TabControl by keeping every page it started with in a PageInfo
 * array, each entry holding a Visible flag. The constructor records each existing page as visible.
 * Callers then change the flags through PageArray and call ChangeTabPageVisible, which rebuilds
 * the control's page collection from the visible entries.
 */
using System;
using System.Windows.Forms;
using log4net;
using System.Reflection;
using ProcessManagement.Common;

namespace ProcessManagement.Forms.ControlsAction
{
    public class TabPageManager
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// タブページ管理情報
        /// </summary>
        public class PageInfo
        {
            /// <summary>タブページ情報</summary>
            public TabPage TabPage;
            /// <summary>表示/非表示状態</summary>
            public bool Visible;

            public PageInfo(TabPage page, bool bReq)
            {
                TabPage = page;
                Visible = bReq;
            }
        }

        /// <summary>モードレスコントロール</summary>
        TabControl m_tabControl;
        public System.Windows.Forms.TabControl Collections
        {
            get
            {
                return m_tabControl;
            }
        }

        /// <summary>タブページ情報配列</summary>
        PageInfo[] m_tabPageInfos;
        public PageInfo[] PageArray
        {
            get
            {
                return m_tabPageInfos;
            }
            set
            {
                // The next ChangeTabPageVisible call rebuilds the pages from the replacement
                // array.
                m_tabPageInfos = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="crl">モードレスコントロール</param>
        public TabPageManager(TabControl crl)
        {
            try
            {
                m_tabControl = crl;

                //タブページ管理情報配列の初期化
                m_tabPageInfos = new PageInfo[m_tabControl.TabPages.Count];

                //タブページ管理情報の設定
                for (int index = 0; index < m_tabControl.TabPages.Count; index++)
                {
                    // Every page starts visible, in the control's current order, and later
                    // rebuilds keep that order.
                    m_tabPageInfos[index] = new PageInfo(m_tabControl.TabPages[index], true);
                }
            }
            catch (Exception ex)
            {
                // If crl is null, the error is only logged and the array stays null, so later
                // ChangeTabPageVisible calls also fail and log.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        public void ChangeTabPageVisible()
        {
            try
            {
                m_tabControl.SuspendLayout();
                // All pages are removed, then the visible ones are re-added in array order, so
                // shown pages keep their original relative positions. Hidden pages stay in the
                // array and can be shown again later.
                m_tabControl.TabPages.Clear();

                foreach (PageInfo data in m_tabPageInfos)
                {
                    if (data.Visible == true)
                    {
                        m_tabControl.TabPages.Add(data.TabPage);
                    }
                }
                m_tabControl.ResumeLayout();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
    }
}
