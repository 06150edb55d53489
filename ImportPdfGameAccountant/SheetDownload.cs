namespace ImportPdfGameAccountant;

/// <summary>What a fetch came to: the saved PDF's path, or why there is none.</summary>
public sealed record SheetFetchResult(bool Ok, string? Error, string? Path);

/// <summary>
/// Fetches a character sheet PDF from an address a player typed or pasted, so it can go through
/// the ordinary import from a local file.
/// </summary>
public static class SheetDownload
{
  private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromSeconds(30) };

  /// <summary>An http or https address; one typed without a scheme ("example.org/me.pdf") means https.</summary>
  public static bool TryParse(string address, out Uri? uri, out string? error)
  {
    uri = null;
    error = null;
    var text = address.Trim();
    if (text.Length == 0)
    {
      error = "Type or paste the address of the character sheet.";
      return false;
    }
    if (!text.Contains("://")) text = "https://" + text;
    if (!Uri.TryCreate(text, UriKind.Absolute, out var parsed) || parsed.Host.Length == 0)
    {
      error = $"\"{address.Trim()}\" is not a web address.";
      return false;
    }
    if (parsed.Scheme != Uri.UriSchemeHttp && parsed.Scheme != Uri.UriSchemeHttps)
    {
      error = $"Only http and https addresses can be fetched, not {parsed.Scheme}.";
      return false;
    }
    uri = parsed;
    return true;
  }

  /// <summary>
  /// Downloads the sheet to a temporary .pdf; an answer that is not a PDF, a failed request or a
  /// bad address comes back as a readable error and leaves no file behind.
  /// </summary>
  public static async Task<SheetFetchResult> FetchAsync(string address,
    CancellationToken cancellationToken = default)
  {
    if (!TryParse(address, out var uri, out var error)) return new(false, error, null);
    byte[] body;
    try
    {
      using var response = await Http.GetAsync(uri, cancellationToken);
      if (!response.IsSuccessStatusCode)
        return new(false, $"{uri!.Host} answered {(int)response.StatusCode} {response.ReasonPhrase}.", null);
      body = await response.Content.ReadAsByteArrayAsync(cancellationToken);
    }
    catch (TaskCanceledException) when (!cancellationToken.IsCancellationRequested)
    {
      return new(false, $"{uri!.Host} did not answer in time.", null);
    }
    catch (HttpRequestException ex)
    {
      return new(false, $"Could not fetch from {uri!.Host}: {ex.Message}", null);
    }
    // Every PDF starts with "%PDF"; a web page or a login screen in its place does not.
    if (body.Length < 4 || body[0] != '%' || body[1] != 'P' || body[2] != 'D' || body[3] != 'F')
      return new(false, $"What {uri!.Host} sent is not a PDF; check that the link points at the sheet itself.", null);
    var path = Path.Combine(Path.GetTempPath(), $"sheet-{Guid.NewGuid():N}.pdf");
    await File.WriteAllBytesAsync(path, body, cancellationToken);
    return new(true, null, path);
  }
}
