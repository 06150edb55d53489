using System.Net;
using System.Text;
using ImportPdfGameAccountant;

namespace GameAccountant.Tests.Import;

/// <summary>Fetching a sheet by address, against a web server on this machine.</summary>
public sealed class SheetDownloadTests : IDisposable
{
  private readonly HttpListener _server = new();
  private readonly string _root;

  /// <summary>Serves the fillable sheet at /sheet.pdf and a web page everywhere else.</summary>
  public SheetDownloadTests()
  {
    _root = $"http://127.0.0.1:{Loopback.FreePort()}/";
    _server.Prefixes.Add(_root);
    _server.Start();
    _ = Task.Run(async () =>
    {
      while (_server.IsListening)
      {
        var context = await _server.GetContextAsync();
        var body = context.Request.Url!.AbsolutePath == "/sheet.pdf"
          ? FillablePdf.Build(("CharacterName", "Mira Dawnfield"))
          : Encoding.UTF8.GetBytes("<html><body>Sign in to see this sheet</body></html>");
        await context.Response.OutputStream.WriteAsync(body);
        context.Response.Close();
      }
    });
  }

  public void Dispose() => _server.Close();

  /// <summary>The fetched file is a PDF the ordinary import then reads.</summary>
  [Fact]
  public async Task FetchAsync_SavesTheSheetForTheImport()
  {
    var result = await SheetDownload.FetchAsync(_root + "sheet.pdf", TestContext.Current.CancellationToken);

    Assert.True(result.Ok, result.Error);
    Assert.EndsWith(".pdf", result.Path);
    Assert.Equal("Mira Dawnfield", Srd52CharacterSheet.Load(result.Path!).Name);
  }

  /// <summary>A page in place of the sheet, such as a sign-in screen, is refused before any import.</summary>
  [Fact]
  public async Task FetchAsync_RefusesWhatIsNotAPdf()
  {
    var result = await SheetDownload.FetchAsync(_root + "sheet", TestContext.Current.CancellationToken);

    Assert.False(result.Ok);
    Assert.Null(result.Path);
    Assert.Contains("not a PDF", result.Error);
  }

  /// <summary>A bare host means https; only web addresses are fetched.</summary>
  [Fact]
  public void TryParse_TakesBareHostsAsHttpsAndRefusesOtherSchemes()
  {
    Assert.True(SheetDownload.TryParse(" example.org/me.pdf ", out var uri, out _));
    Assert.Equal("https://example.org/me.pdf", uri!.AbsoluteUri);
    Assert.False(SheetDownload.TryParse("ftp://example.org/me.pdf", out _, out var error));
    Assert.Contains("http and https", error);
  }
}
