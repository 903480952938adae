namespace NorvoFen.RuntimeBusinessLogic.DynamicModules
{
	/// <summary>
	/// A key/value pair sent with a module request or answer.
	/// </summary>
	public sealed class InfoValue
	{
		public string Key { get; set; }
		public string Value { get; set; }
	}
}
