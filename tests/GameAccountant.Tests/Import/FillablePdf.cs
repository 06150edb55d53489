using System.Text;

namespace GameAccountant.Tests.Import;

/// <summary>
/// Writes a one-page PDF with a fillable form by hand, since PdfPig reads form fields but cannot
/// write them. With no fields the PDF has no form at all.
/// </summary>
internal static class FillablePdf
{
  /// <summary>
  /// Text fields are /FT /Tx with their value; a value of "/Yes" makes a ticked /FT /Btn checkbox.
  /// </summary>
  public static byte[] Build(params (string Name, string Value)[] fields)
  {
    var widgets = fields.Select((f, i) => f.Value == "/Yes"
      ? $"<< /Type /Annot /Subtype /Widget /FT /Btn /T {Literal(f.Name)} /V /Yes /AS /Yes /Rect [0 {i} 10 {i + 1}] /P 3 0 R >>"
      : $"<< /Type /Annot /Subtype /Widget /FT /Tx /T {Literal(f.Name)} /V {Literal(f.Value)} /Rect [0 {i} 10 {i + 1}] /P 3 0 R >>");
    var refs = string.Join(" ", fields.Select((_, i) => $"{i + 4} 0 R"));
    string[] objects =
    [
      "<< /Type /Catalog /Pages 2 0 R" + (fields.Length > 0 ? $" /AcroForm << /Fields [{refs}] >>" : "") + " >>",
      "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
      $"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Annots [{refs}] >>",
      .. widgets
    ];
    var pdf = new StringBuilder("%PDF-1.7\n");
    var offsets = new List<int>();
    for (var i = 0; i < objects.Length; i++)
    {
      offsets.Add(pdf.Length);
      pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
    }
    var xref = pdf.Length;
    pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
    foreach (var offset in offsets) pdf.Append($"{offset:D10} 00000 n \n");
    pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
    // Latin-1 keeps one byte per character, so the offsets counted in characters stay right.
    return Encoding.Latin1.GetBytes(pdf.ToString());
  }

  private static string Literal(string text) =>
    "(" + text.Replace(@"\", @"\\").Replace("(", @"\(").Replace(")", @"\)") + ")";
}
