/*
 * Groups the Windows Forms controls for one row of a daily report screen: a day label, three text
 * boxes with three labels, and four check boxes with four panels. Every control is created when
 * the row object is built. Nothing here adds the controls to a form or container, sets their
 * layout or wires events, so callers must do that. The properties hand out the live control
 * references, so changes made through them act on the same controls, and a setter replaces a
 * reference without disposing the old control.
 */
using System.Windows.Forms;

namespace ProcessManagement.DataModel
{
    public class DailyReportRow
    {

        /// <summary>
        /// Field initializers run per instance, so each row owns separate controls, and building
        /// many rows creates many controls even if they are never shown.
        /// </summary>
        private Label m_lblDay = new Label();
        private TextBox m_textBox1 = new TextBox();
        private TextBox m_textBox2 = new TextBox();
        private TextBox m_textBox3 = new TextBox();
        private Label m_lblkm1 = new Label();
        private Label m_lblkm2 = new Label();
        private Label m_lblkm3 = new Label();
        private Panel m_pnlcheckBox1 = new Panel();
        private Panel m_pnlcheckBox2 = new Panel();
        private Panel m_pnlcheckBox3 = new Panel();
        private Panel m_pnlcheckBox4 = new Panel();
        /// <summary>
        /// Check boxes and panels are separate objects; no code here places a check box inside the
        /// panel with the same number.
        /// </summary>
        private CheckBox m_checkBox1 = new CheckBox();
        private CheckBox m_checkBox2 = new CheckBox();
        private CheckBox m_checkBox3 = new CheckBox();
        private CheckBox m_checkBox4 = new CheckBox();


        public Label lblDay
        {
            get { return m_lblDay; }
            set { m_lblDay = value; }
        }
        public CheckBox checkBox1
        {
            get { return m_checkBox1; }
            set { m_checkBox1 = value; }
        }
        public CheckBox checkBox2
        {
            get { return m_checkBox2; }
            set { m_checkBox2 = value; }
        }
        public CheckBox checkBox3
        {
            get { return m_checkBox3; }
            set { m_checkBox3 = value; }
        }
        public CheckBox checkBox4
        {
            get { return m_checkBox4; }
            set { m_checkBox4 = value; }
        }
        public Panel pnlcheckBox1
        {
            get { return m_pnlcheckBox1; }
            set { m_pnlcheckBox1 = value; }
        }
        public Panel pnlcheckBox2
        {
            get { return m_pnlcheckBox2; }
            set { m_pnlcheckBox2 = value; }
        }
        public Panel pnlcheckBox3
        {
            get { return m_pnlcheckBox3; }
            set { m_pnlcheckBox3 = value; }
        }
        public Panel pnlcheckBox4
        {
            get { return m_pnlcheckBox4; }
            set { m_pnlcheckBox4 = value; }
        }
        public Label lblkm1
        {
            get { return m_lblkm1; }
            set { m_lblkm1 = value; }
        }
        public Label lblkm2
        {
            get { return m_lblkm2; }
            set { m_lblkm2 = value; }
        }
        public Label lblkm3
        {
            get { return m_lblkm3; }
            set { m_lblkm3 = value; }
        }
        public TextBox textBox1
        {
            get { return m_textBox1; }
            set { m_textBox1 = value; }
        }
        public TextBox textBox2
        {
            get { return m_textBox2; }
            set { m_textBox2 = value; }
        }
        public TextBox textBox3
        {
            get { return m_textBox3; }
            set { m_textBox3 = value; }
        }

    }
}
