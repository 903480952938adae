using EldaFen;

// Reads each CSS colour text given (or a few samples), and writes it back in its html form.
var texts = args.Length > 0 ? args : ["#f80", "rgb(0 128 255 / 50%)", "hsl(120, 100%, 25%)", "Teal", "nonsense"];
foreach (var text in texts)
{
    var color = ColorConvertingHelper.Instance.ConvertHtmlColorToColor(text);
    Console.WriteLine(color == null
        ? $"{text} -> (no colour)"
        : $"{text} -> ARGB({color.Value.A}, {color.Value.R}, {color.Value.G}, {color.Value.B}) -> {ColorConvertingHelper.Instance.GetColorText(color.Value)}");
}
