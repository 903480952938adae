using NorvoFen.ImageEditing.UI.HeaderEditControls.Base;

namespace NorvoFen.ImageEditing.UI.HeaderEditControls.Base;

/// <summary>
/// Holds the same 400 ms debounce as BaseHeaderEditControl for users that are not controls.
/// </summary>
internal class HeaderEditBaseProvider
{
	#region Fields (2) 

	private DelayedFunctionDelegate _function;
	private System.Windows.Forms.Timer _timer;

	#endregion Fields 

	#region Properties (1) 

	public HeaderEditInitialInformation InitialInformation { get; set; }

	#endregion Properties 

	#region Methods (2) 

	/// <summary>
	/// Executes the delayed function - some places apply max 400 ms delay (parameter-editor)
	/// </summary>
	/// <param name="function">The function to execute delayed.</param>
	public void ExecuteDelayedFunction(DelayedFunctionDelegate function)
	{
		if (this._timer == null)
		{
			this._timer = new System.Windows.Forms.Timer();
			this._timer.Tick += _timer_Tick;
			// 400 ms delay
			this._timer.Interval = 400;
		}

		this._function = function;

		this._timer.Stop();
		this._timer.Start();
	}

	/// <summary>
	/// Handles the Tick event of the _timer control - performs delayed commands
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
	private void _timer_Tick(object sender, EventArgs e)
	{
		this._timer?.Stop();
		this._function?.Invoke();
		// Cleared after the call so a later Tick without a new request does nothing.
		_function = null;
	}

	#endregion Methods 
}
