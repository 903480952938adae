/*
 * Supplies a PrivateFontCollection that is created on first access and disposed with the
 * controller, and counts disposals across all instances so that a garbage collection is forced at
 * intervals.
 */
using System;
using System.Drawing.Text;
using NorvoFen.CommonInterfaces;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.Layout.Fonts.Selection;

public sealed class ShortLifetimeFontCollectionController: IDisposable
{
	private PrivateFontCollection? _pfc;

	public PrivateFontCollection Pfc => _pfc ?? (_pfc = new PrivateFontCollection());

	private static int _totalUseCount;
	private const int DefaultGCCount = 20;
	private static int? _gcEveryCount;

	/// <summary>
	/// Read once, then cached for the process; 20 is passed as the fallback.
	/// </summary>
	private static int GCCount =>
		_gcEveryCount ??= ConvertHelper.ToInt32(PersistanceHelper.RestoreValue("webFonts.runGcEveryCount"), DefaultGCCount);

	#region IDisposable Support

	private bool _disposedValue;

	void Dispose()
	{
		coreDispose();

		if(!_disposedValue)
		{
			coreDispose();
			_disposedValue = true;
		}
	}

	~ShortLifetimeFontCollectionController() => Dispose();

	void IDisposable.Dispose()
	{
		Dispose();
		GC.SuppressFinalize(this);
	}

	#endregion IDisposable Support

	private void coreDispose()
	{
		int loopCount;

		if(_pfc != null)
		{
			PrivateFontCollection pfcLocal = _pfc;
			_pfc = null;
			pfcLocal.Dispose();
			_totalUseCount++;
		}

		loopCount = GCCount;

		// The counter is static: with the limit 20, the 21st disposed collection forces a
		// collection and resets the count to 0. A limit of zero or below turns this off.
		if(loopCount > 0 && _totalUseCount > loopCount)
		{
			_totalUseCount = 0;
			LogAndTraceHelper.LogInfo($"Lasse Garbage Collector laufen, in '{typeof(ShortLifetimeFontCollectionController)}'-Klasse, weil mehr als {loopCount} Mal disposed wurde.");
			ZspSimpleFileAccessProtector.DoGarbageCollect(true, true);
		}
	}
}
