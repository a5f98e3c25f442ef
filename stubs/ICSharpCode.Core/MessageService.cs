// Stand-in for SharpDevelop's ICSharpCode.Core add-in core (not served as a package): only the members this program calls.
using System.Windows.Forms;

namespace ICSharpCode.Core
{
    /// <summary>消息框：错误、提示、询问。</summary>
    public static class MessageService
    {
        public static void ShowError(string message)
        {
            MessageBox.Show(message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowMessage(string message)
        {
            MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static bool AskQuestion(string question, string caption)
        {
            return MessageBox.Show(question, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
