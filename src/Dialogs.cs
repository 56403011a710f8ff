using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace UV518
{
    /// <summary>
    /// Base for the fixed-size modal dialogs. The main form is kept so that a dialog can write its
    /// result back to it.
    /// </summary>
    public class DialogForm : Form
    {
        protected MainForm main;

        public DialogForm(MainForm main, int width, int height)
        {
            this.main = main;
            ClientSize = new System.Drawing.Size(width, height);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// Sets position, size and caption, adds the control to this dialog, and returns it with
        /// its own type so a caller can keep it in a field.
        /// </summary>
        protected T Put<T>(T c, int x, int y, int w, int h, string text) where T : Control
        {
            c.SetBounds(x, y, w, h);
            c.Text = text;
            Controls.Add(c);
            return c;
        }

        protected Button AddButton(int x, int y, string text, EventHandler click)
        {
            Button b = Put(new Button(), x, y, 80, 28, text);
            // A null handler makes this button the form's CancelButton, so Esc presses it as well.
            // If several buttons pass null, the last one wins.
            if (click != null) b.Click += click;
            else CancelButton = b;
            return b;
        }
    }

    public class NewFileForm : DialogForm
    {
        public NewFileForm(MainForm main) : base(main, 320, 110)
        {
            // 0 gives the Chinese texts. Any other Language value gives the English ones.
            if (main.Language == 0)
            {
                Text = "新建";
                Put(new Label(), 20, 15, 280, 40, "新建文件？当前数据将恢复为默认值。");
                AcceptButton = AddButton(60, 65, "确定", btnOK_Click);
                AddButton(180, 65, "取消", null);
            }
            else
            {
                Text = "New";
                Put(new Label(), 20, 15, 280, 40, "Create a new file? The current data go back to their defaults.");
                AcceptButton = AddButton(60, 65, "OK", btnOK_Click);
                AddButton(180, 65, "Cancel", null);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            main.SetPanel(false);
            Close();
        }
    }

    public class AboutForm : DialogForm
    {
        public AboutForm(MainForm main) : base(main, 320, 110)
        {
            string version = typeof(MainForm).Assembly.GetName().Version.ToString();
            if (main.Language == 0)
            {
                Text = "关于";
                Put(new Label(), 20, 15, 280, 40, "对讲机写频软件\n版本 " + version);
                AddButton(120, 65, "确定", null);
            }
            else
            {
                Text = "About";
                Put(new Label(), 20, 15, 280, 40, "Two-way radio programming tool\nVersion " + version);
                AddButton(120, 65, "OK", null);
            }
        }
    }

    public class PortForm : DialogForm
    {
        private ComboBox cboxPort;

        public PortForm(MainForm main) : base(main, 320, 110)
        {
            // The box starts with the current port name as its text, even when that name is not
            // among the ports found.
            cboxPort = Put(new ComboBox(), 20, 20, 280, 25, main.Comm.PortName);
            cboxPort.Items.AddRange(SerialPort.GetPortNames());
            if (main.Language == 0)
            {
                Text = "端口选择";
                AcceptButton = AddButton(60, 65, "确定", btnOK_Click);
                AddButton(180, 65, "取消", null);
            }
            else
            {
                Text = "Port";
                AcceptButton = AddButton(60, 65, "OK", btnOK_Click);
                AddButton(180, 65, "Cancel", null);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Text is read instead of SelectedItem, so a typed name is accepted too. The status
            // label changes only after PortName has accepted the value.
            main.Comm.PortName = cboxPort.Text;
            main.labPortName.Text = cboxPort.Text;
            Close();
        }
    }
}
