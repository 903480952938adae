/*
 * Pairs a numeric ID with an optional web entity.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;

namespace NorvoFen.Main.Main.RightAreaSection.Combined;

public sealed class WebEntityWrapper
{
	public long ID { get; set; }

	public WebEntityBase? Entity { get; set; }
}
