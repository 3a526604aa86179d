using System.Windows.Forms;
using Xunit;

namespace SunSpecClient.Tests
{
    public class ConnectTests
    {
        [Fact]
        public void TcpConnectDiscoversTheModelsAndLeavesOutAWrongLength()
        {
            // Model 1, then model 103 one register too long, then model 120.
            string map = "40000 0x5375 0x6E53\n"
                + "40002 1 66 \"TestMaker\":16 \"TM-5\":16 \"\":8 \"1.0\":8 \"SN-777\":16 1 0x8000\n"
                + "40070 103 51\n"
                + "40072" + new string(' ', 0) + Zeros(51) + "\n"
                + "40123 120 26" + Zeros(26) + "\n"
                + "40151 0xFFFF 0\n";
            using (Session s = new Session(map))
            {
                string report = null;
                Session.AnswerMessageBox("OK", t => report = t);
                s.ConnectTcp();
                Assert.Equal("Connected to Server", s.Get<TextBox>("txtConnectedStatus").Text);
                Assert.Contains("Length of model 103 is not correct", report);
                DataGridView grid = s.Get<DataGridView>("dataGridView1");
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal(new object[] { "1", "-", "40002", "66" }, Row(grid, 0));
                Assert.Equal(new object[] { "120", "-", "40123", "26" }, Row(grid, 1));
                Assert.Equal("TM-5", s.Get<TextBox>("tbDeviceModel").Text);
                Assert.Equal("SN-777", s.Get<TextBox>("tbSerialNum").Text);

                Priv.Click(s.Form, "BtnDisconnectClick");
                Assert.Equal("Not Connected to Server", s.Get<TextBox>("txtConnectedStatus").Text);
                Assert.Equal(0, grid.Rows.Count);
                Assert.Equal("", s.Get<TextBox>("tbDeviceModel").Text);
            }
        }

        internal static string Zeros(int n)
        {
            return new string(' ', 0) + string.Concat(System.Linq.Enumerable.Repeat(" 0", n));
        }

        internal static object[] Row(DataGridView grid, int row)
        {
            object[] cells = new object[grid.Columns.Count];
            for (int i = 0; i < cells.Length; i++)
                cells[i] = grid.Rows[row].Cells[i].Value;
            return cells;
        }
    }
}
