/*
 * Base for the edit panels shown in the header container. It stores the editing information passed
 * to Initialize, and on Apply it notifies the controller and forces a garbage collection, while
 * Detach only notifies. ExecuteDelayedFunction debounces work: each call replaces the pending
 * function and restarts a 400 ms WinForms timer, so only the last function of a burst runs, once,
 * on the UI thread.
 */
using System.ComponentModel;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ImageEditing.UI.HeaderEditControls.Base;

public class BaseHeaderEditControl : DevExpressXtraUserControlBase
{
	#region Fields (2) 

	/// <summary>
	/// Only the most recent function is kept; earlier pending ones are dropped.
	/// </summary>
	private DelayedFunctionDelegate _function;
	/// <summary>
	/// Created lazily on the first delayed call.
	/// </summary>
	private System.Windows.Forms.Timer _timer;

	#endregion Fields 

	#region Constructors (1) 

	public BaseHeaderEditControl()
	{
		if ( ! DesignModeHelper.IsDesignMode)
		{
			DoubleBuffered = true;
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			UpdateStyles();
		}

		AutoScaleMode = AutoScaleMode.Font;
		BackColor = ProducerSkinManager.Instance.CurrentSkin.ImageEditorAppearanceInfo.BackgroundColor;
		Appearance.BackColor = ProducerSkinManager.Instance.CurrentSkin.ImageEditorAppearanceInfo.BackgroundColor;
		Appearance.Options.UseBackColor = true;
	}

	#endregion Constructors 

	#region Properties (2) 

	/// <summary>
	/// Gives the container the panel as a plain Control to dock and add to its Controls.
	/// </summary>
	public Control MyselfControl => this;

	/// <summary>
	/// Hidden from designer serialization; only Initialize sets it.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public HeaderEditInitialInformation InitialInformation { get; private set; }

	#endregion Properties 

	#region Methods (9) 


	protected override void OnCreateControl()
	{
		base.OnCreateControl();
		if ( ! DesignModeHelper.IsDesignMode)
		{
			BackColor = ProducerSkinManager.Instance.CurrentSkin.ImageEditorAppearanceInfo.BackgroundColor;
			Appearance.BackColor = ProducerSkinManager.Instance.CurrentSkin.ImageEditorAppearanceInfo.BackgroundColor;
			Appearance.Options.UseBackColor = true;
		}
	}

	

	/// <summary>
	/// Overrides call this first so InitialInformation is set before they use it.
	/// </summary>
	public virtual void Initialize(HeaderEditInitialInformation information)
	{
		InitialInformation = information;
	}

	public virtual void Apply()
	{
		// The controller is notified before the forced collection.
		InitialInformation?.UIController?.NotifySomethingChanged();
		DoSomeCleanup();
	}

	public void DoSomeCleanup()
	{
		// Forces a blocking collection of all generations.
		GC.Collect();
	}

	public virtual void Detach()
	{
		InitialInformation?.UIController?.NotifySomethingChanged();
	}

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

		// Stop followed by Start restarts the interval: with calls at 0, 150 and 300 ms, only the
		// function from 300 ms runs, at about 700 ms.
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
		// Stopping makes each burst fire only once.
		this._timer?.Stop();
		this._function?.Invoke();
		// Cleared after running, so a later tick without a new call invokes nothing.
		_function = null;
	}

	#endregion Methods 
}
