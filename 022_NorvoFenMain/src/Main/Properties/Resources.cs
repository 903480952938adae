namespace NorvoFen.Main.Main.Properties
{
	/// <summary>
	/// The program's string resources (NorvoFen.Main.Properties.Resources) under the name that the files
	/// written as <c>Main.Properties.Resources</c> reach from the namespaces below NorvoFen.Main, where
	/// <c>Main</c> is the namespace NorvoFen.Main.Main.
	/// </summary>
	internal class Resources : NorvoFen.Main.Properties.Resources
	{
	}
}
