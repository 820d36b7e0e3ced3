using SolraTix.FirmwareUpdater;
using Xunit;

public class FrmUpdaterTests : IDisposable
{
    readonly FrmUpdater _form = new FrmUpdater();

    public FrmUpdaterTests()
    {
        _form.Show();
    }

    public void Dispose()
    {
        _form.Close();
    }

    [Fact]
    public void StartShowsTheLogo()
    {
        Assert.NotNull(Control<PictureBox>("pictureBox1").Image);
    }

    T Control<T>(string name) where T : Control => (T)_form.Controls[name];
}
