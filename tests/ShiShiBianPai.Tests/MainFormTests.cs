/*
 * Drives MainForm: after Show, the grade tree must list 高一 and 高二, and clicking the arrange button
 * with 高二 selected must write only 高二's record. closeMessages closes the modal prompts so each
 * click returns. Arranging again must replace the old row, not add one, and an arrange with too
 * few seats must leave it in place.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ShiShiBianPai.Tests
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public class MainFormTests
    {
        [Fact]
        public void xuanNianJiBianPai()
        {
            using (ShuJu shuJu = ShuJu.gaoYi())
            using (MainForm mainForm = new MainForm())
            {
                mainForm.Show();
                Assert.Equal(new[] { "高一", "高二" }, mainForm.tvGU.Nodes.Cast<TreeNode>().Select(n => n.Text));

                mainForm.tvGU.SelectedNode = mainForm.tvGU.Nodes[1];
                ShuJu.closeMessages(mainForm.btnBianPai.PerformClick);
                Assert.Single(shuJu.bianPai("高二"));
                Assert.Empty(shuJu.bianPai("高一"));
                // 再编排一次：先删除旧记录
                ShuJu.closeMessages(mainForm.btnBianPai.PerformClick);
                Assert.Single(shuJu.bianPai("高二"));

                // 座位不足：不删除也不写入
                shuJu.addXueSheng("高二", "1", "G02", "子", "语文");
                shuJu.addXueSheng("高二", "1", "G03", "丑", "语文");
                ShuJu.closeMessages(mainForm.btnBianPai.PerformClick);
                Assert.Single(shuJu.bianPai("高二"));
            }
        }
    }
}
