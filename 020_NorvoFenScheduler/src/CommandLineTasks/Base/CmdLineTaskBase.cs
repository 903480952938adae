/*
 * Defines the contract for named command line tasks and resolves a command name to a task object.
 * It does this by scanning every assembly loaded in the current application domain for concrete
 * subclasses, instantiating them, and returning the first whose name matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Scheduler.CommandLineTasks;
using ZetaShortPaths;

namespace NorvoFen.Scheduler.CommandLineTasks.Base;
//-----------------------------------------------------------------------

/// <summary>
/// Base class for command line tasks.
/// </summary>
abstract class CmdLineTaskBase
{
	//-------------------------------------------------------------------

	public abstract string CmdName { get; }

	//-------------------------------------------------------------------
	/// <summary>
	/// Performs the standard of this command line task.
	/// </summary>
	/// <param name="cmdLineInfo">Cmd-line infos</param>
	/// <param name="project">Project</param>
	public abstract Task PerformAsync(RuntimeBase.App.ProducerCommandLineInfo cmdLineInfo, WebProject project, CancellationToken cancellationToken = default);
}
//-----------------------------------------------------------------------

static class CmdLineTaskFactory
{
	//-------------------------------------------------------------------

	public static CmdLineTaskBase GetTask(string cmdName)
	{
		// Matching uses EqualsNoCase on CmdName. Because the enumeration is lazy, FirstOrDefault
		// stops creating instances once a match is found, and null is returned when no type
		// matches.
		return getInstancesOfImplementingTypes<CmdLineTaskBase>()
			.FirstOrDefault(cls => cls != null && cls.CmdName.EqualsNoCase(cmdName));
	}

	//-------------------------------------------------------------------

	static IEnumerable<T> getInstancesOfImplementingTypes<T>()
	{
		Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
		Type targetType = typeof(T);

		foreach(Assembly assembly in assemblies)
		{
			Type[] types = assembly.GetTypes();

			foreach(Type type in types)
			{
				if(type.IsInterface || type.IsAbstract) continue;
				if(targetType.IsAssignableFrom(type) == false) continue;
				// Each concrete subclass needs a parameterless constructor, because
				// Activator.CreateInstance builds it without arguments; new instances are created
				// on every lookup.
				yield return (T)Activator.CreateInstance(type) !;
			}
		}
	}
}
//-----------------------------------------------------------------------
