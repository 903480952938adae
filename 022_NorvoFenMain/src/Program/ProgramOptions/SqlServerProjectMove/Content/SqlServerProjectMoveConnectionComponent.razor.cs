/*
 * Binds the wizard's SQL Server connection fields to the shared Model. Each private property reads
 * from Model with a fallback and writes back only when the value differs. Changing the server,
 * authentication type, user or password clears the loaded database list and the selection. Every
 * accepted change then raises NeedUpdateUi so the parent can re-render.
 */
using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.Main.UI.Base;

#nullable enable

namespace NorvoFen.Main.Program.ProgramOptions.SqlServerProjectMove.Content;

public sealed partial class SqlServerProjectMoveConnectionComponent : RalvenorComponentBase
{
	/// <summary>
	/// Choices for the authentication selector, each pairing a label with the enum value it sets.
	/// </summary>
	private readonly List<SqlServerProjectMoveAuthenticationOption> authenticationOptions = 
		[
			new("Windows-Authentifizierung", SqlServerProjectMoveAuthenticationType.Windows),
			new("SQL-Server-Authentifizierung", SqlServerProjectMoveAuthenticationType.SqlServer)
		];
	
	/// <summary>
	/// When null, every getter below returns its fallback and every setter does nothing.
	/// </summary>
	[Parameter]
	public SqlServerProjectMoveWizardComponentModel? Model { get; set; }
	
	[Parameter]
	public EventCallback NeedUpdateUi { get; set; }
	
	[Parameter]
	public EventCallback LoadServers { get; set; }
	
	[Parameter]
	public EventCallback LoadDatabases { get; set; }
	
	[Parameter]
	public EventCallback CreateDatabase { get; set; }
	
	private string ServerName
	{
		get => Model?.ServerName ?? string.Empty;
		set
		{
			// Skipping equal values stops a re-bind of the same text from wiping the database
			// selection.
			if (Model is null || Model.ServerName == value)
			{
				return;
			}

			// A null from the binding is stored as empty, so Model.ServerName stays non-null.
			Model.ServerName = value ?? string.Empty;
			// The listed databases came from the old server; switching from server A to B leaves
			// both empty until they are loaded again.
			Model.DatabaseNames.Clear();
			Model.DatabaseName = string.Empty;

			// The task is discarded, so the setter returns before the parent's handler finishes.
			_ = NeedUpdateUi.InvokeAsync();
		}
	}
	
	private SqlServerProjectMoveAuthenticationType AuthenticationType
	{
		get => Model?.AuthenticationType ?? SqlServerProjectMoveAuthenticationType.Windows;
		set
		{
			if (Model is null || Model.AuthenticationType == value)
			{
				return;
			}

			Model.AuthenticationType = value;
			// Credentials decide which databases are visible, so this resets them exactly as a
			// server change does.
			Model.DatabaseNames.Clear();
			Model.DatabaseName = string.Empty;

			_ = NeedUpdateUi.InvokeAsync();
		}
	}
	
	private string UserName
	{
		get => Model?.UserName ?? string.Empty;
		set
		{
			if (Model is null || Model.UserName == value)
			{
				return;
			}
			
			Model.UserName = value ?? string.Empty;
			Model.DatabaseNames.Clear();
			Model.DatabaseName = string.Empty;
			
			_ = NeedUpdateUi.InvokeAsync();
		}
	}
	
	private string Password
	{
		get => Model?.Password ?? string.Empty;
		set
		{
			if (Model is null || Model.Password == value)
			{
				return;
			}
			
			Model.Password = value ?? string.Empty;
			Model.DatabaseNames.Clear();
			Model.DatabaseName = string.Empty;
			
			_ = NeedUpdateUi.InvokeAsync();
		}
	}
	
	private string DatabaseName
	{
		get => Model?.DatabaseName ?? string.Empty;
		set
		{
			if (Model is null || Model.DatabaseName == value)
			{
				return;
			}
			
			// Unlike the connection fields, choosing a database leaves the list intact.
			Model.DatabaseName = value ?? string.Empty;
			
			_ = NeedUpdateUi.InvokeAsync();
		}
	}
	
	private sealed record SqlServerProjectMoveAuthenticationOption(
		string Text,
		SqlServerProjectMoveAuthenticationType Value);
}
