using System.Drawing;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeGui.MiscControls;

// Two WinForms UI threads at once hang Mono's WinForms: the test classes of this assembly run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorvoFen.RuntimeGui.Tests;

public class LoggingRichEditControlTests
{
	[Fact]
	public void LinesOfEachKindAreWrittenInTheirColour()
	{
		using (var control = new LoggingRichEditControl { ForeColor = Color.Black, ErrorColor = Color.Red })
		{
			control.CreateControl();

			control.Log("Seite gebaut.");
			control.LogError(LogLevel.Information, "Upload fehlgeschlagen.");

			string[] lines = control.Text.TrimEnd('\n').Split('\n');
			Assert.Equal(new[] { "Seite gebaut.", "Fehler - Upload fehlgeschlagen." }, lines);
			Assert.Equal("Upload fehlgeschlagen.", control.GetPrevLogMessage(LogLevel.Information));

			control.Select(0, 1);
			Assert.Equal(Color.Black.ToArgb(), control.SelectionColor.ToArgb());
			control.Select(lines[0].Length + 1, 1);
			Assert.Equal(Color.Red.ToArgb(), control.SelectionColor.ToArgb());
		}
	}
}
