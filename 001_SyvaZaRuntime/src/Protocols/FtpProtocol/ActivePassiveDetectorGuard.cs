/*
 * Runs an FTP operation passed in as a delegate. While the holder's original passive mode is still
 * Unknown, it retries the operation after flipping the client's Passive flag each time it fails
 * with an FtpException. The constructor runs the synchronous variant at once, and GuardAsync is
 * the awaitable counterpart with cancellation. The holder carries the shared state:
 * OriginalPassiveMode chooses guarded or direct execution, and CurrentPassiveMode is forced onto
 * the client before each attempt when known. CurrentPassiveMode is also written back with the mode
 * that succeeded, and Ftp.Passive is the live switch that gets toggled.
 */
using Rebex.Net;
using SyvaZa.Runtime.Main;
using SyvaZa.Runtime.Protocols.Base;

namespace SyvaZa.Runtime.Protocols.FtpProtocol
{

internal class ActivePassiveDetectorGuard : IDisposable
{
	private readonly ActivePassiveGuardDelegate _guardDelegate;

	private readonly IActivePassiveDetectorHolder _holder;

	protected PassiveMode SucceededActivePassive { get; private set; }

	/// <summary>
	/// The guarded work runs inside the constructor, so constructing the object is the call itself;
	/// when OriginalPassiveMode is known, the delegate runs once with no retries, logging or mode
	/// changes.
	/// </summary>
	public ActivePassiveDetectorGuard(IActivePassiveDetectorHolder holder, ActivePassiveGuardDelegate guardDelegate)
	{
		_holder = holder ?? throw new ArgumentNullException("holder");
		_guardDelegate = guardDelegate ?? throw new ArgumentNullException("guardDelegate");
		if (_holder.OriginalPassiveMode == PassiveMode.Unknown)
		{
			doGuard();
		}
		else
		{
			_guardDelegate();
		}
	}

	void IDisposable.Dispose()
	{
	}

	internal static async Task GuardAsync(IActivePassiveDetectorHolder holder
		, Func<Task> guardDelegate
		, CancellationToken cancellationToken
		)
	{
		if (holder == null)
		{
			throw new ArgumentNullException("holder");
		}
		if (guardDelegate == null)
		{
			throw new ArgumentNullException("guardDelegate");
		}
		if (holder.OriginalPassiveMode == PassiveMode.Unknown)
		{
			await doGuardAsync(holder, guardDelegate, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			return;
		}
		await guardDelegate().ConfigureAwait(false);
	}

	private void doGuard()
	{
		int retryCount = 0;
		// Allows at most three attempts: a failure at retryCount 0 toggles and moves to 1, a
		// failure at 1 toggles and moves to 2, and a failure at 2 is rethrown. Only FtpException
		// is caught, so any other exception leaves at once.
		while (true)
		{
			_holder.LogToSink("[Active/Passive guarding] Currently is '" + (_holder.Ftp.Passive ? "PASSIVE" : "ACTIVE") + "'.", "Data transfer", LoggingLevel.Info, LoggingEventArgs.DirectionType.Other);
			try
			{
				if (_holder.CurrentPassiveMode != PassiveMode.Unknown)
				{
					bool passiveModeRequired = _holder.CurrentPassiveMode == PassiveMode.Passive;
					if (_holder.Ftp.Passive != passiveModeRequired)
					{
						_holder.Ftp.Passive = passiveModeRequired;
					}
				}
				_guardDelegate();
				// Stores the mode that worked so later guarded calls apply it before their first
				// attempt.
				SucceededActivePassive = ((!_holder.Ftp.Passive) ? PassiveMode.Active : PassiveMode.Passive);
				_holder.CurrentPassiveMode = SucceededActivePassive;
			}
			catch (FtpException ex)
			{
				// Switching the data-channel mode cannot change the outcome of a host name lookup,
				// so this failure is not retried.
				if (ex.Status == FtpExceptionStatus.NameResolutionFailure)
				{
					throw;
				}
				_holder.LogToSink("Caught exception during Active/Passive guarding: " + ex.Message + ".", "Data transfer", LoggingLevel.Info, LoggingEventArgs.DirectionType.Other);
				if (retryCount >= 2)
				{
					_holder.LogToSink($"Exceeded maximum retry count of {2}. Throwing.", "Data transfer", LoggingLevel.Info, LoggingEventArgs.DirectionType.Other);
					throw;
				}
				_holder.LogToSink($"Retry count {retryCount} of {2}. Toggling Active/Passive.", "Data transfer", LoggingLevel.Info, LoggingEventArgs.DirectionType.Other);
				_holder.Ftp.Passive = !_holder.Ftp.Passive;
				retryCount++;
				continue;
			}
			break;
		}
	}

	private static async Task doGuardAsync(IActivePassiveDetectorHolder holder
		, Func<Task> guardDelegate
		, CancellationToken cancellationToken
		)
	{
		int retryCount = 0;
		while (true)
		{
			// Checked before every attempt, including the retries that follow a toggle.
			cancellationToken.ThrowIfCancellationRequested();
			holder.LogToSink("[Active/Passive guarding] Currently is '" + (holder.Ftp.Passive ? "PASSIVE" : "ACTIVE") + "'.", "Data transfer", LoggingLevel.Info, LoggingEventArgs.DirectionType.Other);
			try
			{
				if (holder.CurrentPassiveMode != PassiveMode.Unknown)
				{
					bool passiveModeRequired = holder.CurrentPassiveMode == PassiveMode.Passive;
					if (holder.Ftp.Passive != passiveModeRequired)
					{
						holder.Ftp.Passive = passiveModeRequired;
					}
				}
				await guardDelegate().ConfigureAwait(false);
				holder.CurrentPassiveMode = ((!holder.Ftp.Passive) ? PassiveMode.Active : PassiveMode.Passive);
			}
			catch (FtpException ex)
			{
				if (ex.Status == FtpExceptionStatus.NameResolutionFailure)
				{
					throw;
				}
				// A cancelled operation surfaces as OperationAborted; rethrowing it here stops a
				// cancellation from being treated as a mode problem and retried.
				if (cancellationToken.IsCancellationRequested && ex.Status == FtpExceptionStatus.OperationAborted)
				{
					throw;
				}
				holder.LogToSink("Caught exception during Active/Passive guarding: " + ex.Message + ".", "Data transfer", LoggingLevel.Info, LoggingEventArgs.DirectionType.Other);
				if (retryCount >= 2)
				{
					holder.LogToSink($"Exceeded maximum retry count of {2}. Throwing.", "Data transfer", LoggingLevel.Info, LoggingEventArgs.DirectionType.Other);
					throw;
				}
				holder.LogToSink($"Retry count {retryCount} of {2}. Toggling Active/Passive.", "Data transfer", LoggingLevel.Info, LoggingEventArgs.DirectionType.Other);
				holder.Ftp.Passive = !holder.Ftp.Passive;
				retryCount++;
				continue;
			}
			break;
		}
	}
}

}
