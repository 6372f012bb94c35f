/*
 * Runs the query program's windows on real message loops and reads their grids and pager texts.
 * StartProgram launches the entry point on a second STA thread and waits until the main form shows
 * data. A window started that way must be ended with Close, which closes the form on its own
 * thread and joins that thread. The other tests set ProgramMainString.ProgramArg themselves and
 * build the forms directly on the test thread. MlbWebServiceFixture starts the web service on port
 * 8090 once for the class and closes its listener when the class is done.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MLBQuery;
using Xunit;

/// <summary>
/// The program's windows against the stand-in service on the port its config.json names.
/// </summary>
public class MLBQueryTests : IClassFixture<MlbWebServiceFixture>
{
    private const string Device = "00112233AABBCCDD";

    private static T Find<T>(Control form, string name) where T : Control
    {
        // Searches child controls at every depth and takes the first match. It throws if no
        // control has that name.
        return (T)form.Controls.Find(name, true)[0];
    }

    private static string[] PagerTexts(Form form)
    {
        var pager = Find<PageSelector>(form, "pageSelector");
        // The pager's first two controls hold the total text and the current/total page text.
        return new[] { pager.Controls[0].Text, pager.Controls[1].Text };
    }

    /// <summary>
    /// Set by StartProgram so that Close can wait for that thread to end.
    /// </summary>
    private Thread program;

    private Form StartProgram(params string[] args)
    {
        var thread = program = new Thread(() => typeof(QueryForm).Assembly.EntryPoint.Invoke(null, new object[] { args }));
        // Windows Forms windows need a single-threaded apartment.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        // Polls for up to 100 × 100 ms = 10 s until the form exists, has its window handle and has
        // data bound to its grid.
        for (int i = 0; i < 100; i++)
        {
            var form = Application.OpenForms.OfType<QueryForm>().FirstOrDefault();
            if (form != null && form.IsHandleCreated && Find<DataGridView>(form, "dgList").DataSource != null)
            {
                return form;
            }
            Thread.Sleep(100);
        }
        throw new TimeoutException("QueryForm did not open");
    }

    /// <summary>
    /// Closes the main window and waits for the program to end.
    /// </summary>
    private void Close(Form form)
    {
        // The form belongs to the program's thread, so Close runs there through Invoke. Join then
        // waits for the entry point to return.
        form.Invoke(new Action(form.Close));
        program.Join();
    }

    [Fact]
    public void StartOpensTheMainWindowWithTheDevicesRecords()
    {
        var form = StartProgram("{\"DeviceId\":\"" + Device + "\"}");
        try
        {
            Assert.Equal("http://127.0.0.1:8090", ProgramMainString.ProgramArg.ServerURL);
            // The grid is read on the form's own thread through Invoke.
            var rows = (System.Collections.Generic.List<MLBUserData>)form.Invoke(new Func<object>(() => Find<DataGridView>(form, "dgList").DataSource));
            Assert.Equal(new[] { "S0001", "S0002", "S0003" }, rows.Select(a => a.ServiceId));
            Assert.Equal("Randomly generate ID", rows[1].ChipId2);
        }
        finally
        {
            Close(form);
        }
    }

    [Fact]
    public void StartWithoutArgumentShowsTheAllFDevice()
    {
        var form = StartProgram();
        try
        {
            // Without an argument, the device id falls back to sixteen F's, and that device has
            // two records.
            Assert.Equal("FFFFFFFFFFFFFFFF", ProgramMainString.ProgramArg.DeviceId);
            Assert.Equal(2, (int)form.Invoke(new Func<object>(() => Find<DataGridView>(form, "dgList").Rows.Count)));
        }
        finally
        {
            Close(form);
        }
    }

    [Fact]
    public void HistoryWindowPagesFifteenCodesAtATime()
    {
        // The argument is set directly, and the forms are created on the test thread without the
        // entry point.
        ProgramMainString.ProgramArg = new ProgramArgInfo { DeviceId = Device, ServerURL = "http://127.0.0.1:8090" };
        using (var main = new QueryForm())
        {
            main.Show();
            // The button opens the history window, which shows the first 15 of the device's 18
            // codes.
            Find<Button>(main, "btnQueryCode").PerformClick();
            var history = Application.OpenForms.OfType<QueryCodeForm>().Single();
            var grid = Find<DataGridView>(history, "dgList");
            var pager = Find<PageSelector>(history, "pageSelector");
            Assert.Equal(15, grid.Rows.Count);
            Assert.Equal(new[] { "Total 18", "1/2" }, PagerTexts(history));
            Assert.Equal("100007", grid.Rows[0].Cells["Code"].Value);

            ((Button)pager.Controls[5]).PerformClick();
            Assert.Equal(3, grid.Rows.Count);
            Assert.Equal("100112", grid.Rows[0].Cells["Code"].Value);
            Assert.Equal("2/2", PagerTexts(history)[1]);

            ((Button)pager.Controls[3]).PerformClick();
            Assert.Equal(15, grid.Rows.Count);
            ((Button)pager.Controls[6]).PerformClick();
            Assert.Equal(3, grid.Rows.Count);
            ((Button)pager.Controls[4]).PerformClick();
            Assert.Equal("1/2", PagerTexts(history)[1]);
            ((ComboBox)pager.Controls[2]).SelectedIndex = 1;
            Assert.Equal(3, grid.Rows.Count);
            // on page 1 the rows go away: no page to go to, so Next and Last do nothing
            ((Button)pager.Controls[3]).PerformClick();
            pager.TotalRows = 0;
            ((Button)pager.Controls[5]).PerformClick();
            ((Button)pager.Controls[6]).PerformClick();
            Assert.Equal("0/0", PagerTexts(history)[1]);
            history.Close();
        }
    }

    [Fact]
    public void DeviceWithNoRecordsShowsNone()
    {
        // A device with no records: both windows show zero totals, and the pager offers no next
        // page.
        ProgramMainString.ProgramArg = new ProgramArgInfo { DeviceId = "0000000000000000", ServerURL = "http://127.0.0.1:8090" };
        using (var main = new QueryForm())
        using (var history = new QueryCodeForm())
        {
            main.Show();
            history.Show();
            Assert.Equal(0, Find<DataGridView>(main, "dgList").Rows.Count);
            Assert.Equal(new[] { "Total 0", "0/0" }, PagerTexts(main));
            Assert.Equal(0, Find<DataGridView>(history, "dgList").Rows.Count);
            Assert.Equal(new[] { "Total 0", "0/0" }, PagerTexts(history));
            Assert.False(Find<PageSelector>(history, "pageSelector").CanGotoNextPage);
        }
    }

    [Fact]
    public void EmptyAnswerShowsNoCodes()
    {
        // A second listener, on port 8091, gives empty answers, and the history window treats them
        // as no codes.
        var listener = new System.Net.HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:8091/");
        listener.Start();
        // answers every request with an empty body until closed
        new Thread(() => { try { while (true) listener.GetContext().Response.Close(); } catch (System.Net.HttpListenerException) { } }) { IsBackground = true }.Start();
        ProgramMainString.ProgramArg = new ProgramArgInfo { DeviceId = Device, ServerURL = "http://127.0.0.1:8091" };
        using (var history = new QueryCodeForm())
        {
            history.Show();
            Assert.Equal(new[] { "Total 0", "0/0" }, PagerTexts(history));
        }
        listener.Close();
    }
}

public class MlbWebServiceFixture : IDisposable
{
    /// <summary>
    /// Program.Start returns the listener it serves on, and the fixture keeps it only to close it.
    /// </summary>
    private readonly System.Net.HttpListener listener = MlbWebService.Program.Start(8090);

    public void Dispose()
    {
        listener.Close();
    }
}
