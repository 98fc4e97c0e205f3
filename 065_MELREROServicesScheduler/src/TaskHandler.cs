/*
 * Implements the COM task-handler interface that the Task Scheduler calls to run a scheduled
 * action. Start parses the action data into a type, a method name and string arguments. It then
 * picks a public static method on that type that returns Task<int> and takes those arguments plus
 * a trailing CancellationToken, converts each argument to its parameter type, and runs it. The
 * result, or the HResult of a failure, goes back through ITaskHandlerStatus.TaskCompleted. Stop
 * cancels the run and waits for its result. SchedulerComponent uses the static shutdown flag and
 * running-task counter to block new starts and wait for runs in progress.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using MELRERO.Core;

namespace MELRERO.Services.Scheduler
{
	/// <summary>
	/// The fixed Guid is the class id used when this type is registered and created through COM.
	/// </summary>
	[ComVisible(true)]
	[Guid("E0AD57F1-8F17-4CC1-A67A-FC24E2BE5777")]
	public sealed class TaskHandler : TaskSchd.Interop.ITaskHandler
	{
		/// <summary>
		/// Pause and Resume are unsupported. They log and throw, which COM interop returns to the
		/// caller as a failed HRESULT.
		/// </summary>
		public void Pause()
		{
			Trace.Out().Information("Pause is not implemented.");
			throw new NotImplementedException();
		}

		public void Resume()
		{
			Trace.Out().Information("Resume is not implemented.");
			throw new NotImplementedException();
		}

		public void Start(object pHandlerServices, string Data)
		{
			try
			{
				Argument.NotNull(pHandlerServices, nameof(pHandlerServices));
				Argument.NotNullOrEmpty(Data, nameof(Data));

				// CompareExchange with equal values is an atomic read of the flag that
				// MarkForShutdown sets.
				if (Interlocked.CompareExchange(ref _shuttingDown, 0, 0) != 0)
				{
					throw new InvalidOperationException(Properties.Resources.CannotStartTaskAfterShutdown);
				}

				var handlerServices = (TaskSchd.Interop.ITaskHandlerStatus)pHandlerServices!;

#pragma warning disable CA1873 // Avoid potentially expensive logging
				Trace.Out().Verbose("Executing task: {0}", Data);
#pragma warning restore CA1873 // Avoid potentially expensive logging

				TaskMethod taskMethod = DeserializeTaskMethod(Data);
				MethodInfo? methodToExecute = FindMethodToExecute(taskMethod, out object?[]? parameters);
				if (methodToExecute is null)
				{
					throw new ArgumentException(Properties.Resources.CannotFindMethodToExecute, nameof(Data));
				}

				// Two synchronous continuations follow the run. The first reports the result to
				// the scheduler. The second logs and absorbs any exception from TaskCompleted
				// itself, so _task ends with an int that Stop can read.
				_task = StartTaskAsync(methodToExecute, parameters!).ContinueWith(t =>
				{
					try
					{
						// t.Result throws AggregateException when the method faulted or was
						// canceled, which sends control to the catch below.
						handlerServices.TaskCompleted(t.Result);
						return t.Result;
					}
					catch (AggregateException x)
					{
						Trace.Out().Error(x, "Failed to execute '{0}.{1}'.", taskMethod.TaskType, taskMethod.Method);
						handlerServices.TaskCompleted(x.HResult);
						return x.HResult;
					}
				}, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Current).ContinueWith(t =>
				{
					try
					{
						return t.Result;
					}
					catch (AggregateException x)
					{
						Trace.Out().Error(x, "Failed to set completion of '{0}.{1}'.", taskMethod.TaskType, taskMethod.Method);
						return x.HResult;
					}
				}, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Current);
			}
			catch (Exception x)
			{
				// Errors are logged and then rethrown so that COM interop turns them into a failed
				// HRESULT for the scheduler.
				Trace.Out().Error(x);
				throw;
			}
		}

		public void Stop(out int pRetCode)
		{
			try
			{
				// Cancelling signals the token passed to the running method. Stop then blocks on
				// _task, which the continuations in Start settle as the method's result or an
				// HResult.
				_cts?.Cancel();

				try
				{
					pRetCode = _task!.Result;
				}
				catch (AggregateException x)
				{
					pRetCode = x.HResult;
				}
			}
			catch (Exception x)
			{
				Trace.Out().Error(x);
				throw;
			}
		}

		internal static void MarkForShutdown()
		{
			Interlocked.Exchange(ref _shuttingDown, 1);
		}

		/// <summary>
		/// The countdown starts at 1 so it is not set while nothing runs. Removing that count lets
		/// Wait return once every StartTaskAsync that added a count has signaled, or return false
		/// when the timeout passes first.
		/// </summary>
		internal static bool WaitForRunningTasks(TimeSpan timeout)
		{
			_runningTasks.Signal();
			return _runningTasks.Wait(timeout);
		}

		/// <summary>
		/// For example, &lt;task&gt;&lt;method type="N.Jobs, Asm" name="Run" a="5"
		/// bnull=""/&gt;&lt;/task&gt; gives TaskType N.Jobs, Method "Run" and Args ["5", null]. The
		/// type and name attributes must come first and second. The remaining attributes become
		/// arguments in document order, and any attribute whose name ends in "null" adds null. An
		/// unknown type throws in Type.GetType.
		/// </summary>
		private static TaskMethod DeserializeTaskMethod(string data)
		{
			var taskMethod = new TaskMethod();
			using (var textReader = new StringReader(data))
			using (XmlReader xmlReader = XmlReader.Create(textReader))
			{
				if ((xmlReader.MoveToContent() != XmlNodeType.Element) || (xmlReader.Name != "task"))
				{
					throw new ArgumentException(Properties.Resources.InvalidData, nameof(data));
				}

				if (!xmlReader.Read() || (xmlReader.NodeType != XmlNodeType.Element) || (xmlReader.Name != "method"))
				{
					throw new ArgumentException(Properties.Resources.InvalidData, nameof(data));
				}

				if (!xmlReader.MoveToFirstAttribute() || (xmlReader.Name != "type"))
				{
					throw new ArgumentException(Properties.Resources.InvalidData, nameof(data));
				}

				taskMethod.TaskType = Type.GetType(xmlReader.Value, true)!;

				if (!xmlReader.MoveToNextAttribute() || (xmlReader.Name != "name"))
				{
					throw new ArgumentException(Properties.Resources.InvalidData, nameof(data));
				}

				taskMethod.Method = xmlReader.Value;

				while (xmlReader.MoveToNextAttribute())
				{
					taskMethod.Args.Add(xmlReader.Name.EndsWith("null", StringComparison.Ordinal) ? null : xmlReader.Value);
				}
			}

			return taskMethod;
		}

		/// <summary>
		/// Candidates are public static methods with the exact name whose return type is assignable
		/// to Task&lt;int&gt;. The first one in GetMethods order whose arguments all convert is
		/// chosen. Its token slot in mappedParameters stays null until StartTaskAsync fills it.
		/// </summary>
		private static MethodInfo? FindMethodToExecute(TaskMethod taskMethod, out object?[]? mappedParameters)
		{
			mappedParameters = null;

			MethodInfo[] methods = Array.FindAll(
				taskMethod.TaskType!.GetMethods(BindingFlags.Public | BindingFlags.Static),
				method => string.Equals(method.Name, taskMethod.Method, StringComparison.Ordinal) && typeof(Task<int>).IsAssignableFrom(method.ReturnType));
			if (methods.Length == 0)
			{
				Trace.Out().Warning("There are no candidate methods to execute '{0}.{1}'.", taskMethod.TaskType, taskMethod.Method);
				return null;
			}

			foreach (MethodInfo method in methods)
			{
				ParameterInfo[] parameters = method.GetParameters();
				// The count test runs first, so a method with no parameters never reaches the
				// lookup of its last parameter.
				if ((parameters.Length != (taskMethod.Args.Count + 1)) || (parameters[parameters.Length - 1].ParameterType != typeof(CancellationToken)))
				{
					continue;
				}

				mappedParameters = MapParameterValues(parameters, taskMethod.Args);
				if (mappedParameters is not null)
				{
					return method;
				}
			}

			Trace.Out().Warning("There are no methods to execute '{0}.{1}' out of {2} candidate ones.", taskMethod.TaskType, taskMethod.Method, methods.Length);
			return null;
		}

		/// <summary>
		/// Converts args[i] for each parameter except the last. A single failed conversion rejects
		/// the whole method with null. The array's length equals the parameter count, which leaves
		/// the final slot for the token.
		/// </summary>
		private static object?[]? MapParameterValues(ParameterInfo[] parameters, IReadOnlyList<string?> args)
		{
			var result = new object?[parameters.Length];

			for (int i = 0; i < parameters.Length - 1; i++)
			{
				if (!TryMapParameterValue(parameters[i], args[i], out result[i]))
				{
					return null;
				}
			}

			return result;
		}

		/// <summary>
		/// Adding to the count before invoking and signaling in finally keeps the run visible to
		/// WaitForRunningTasks until it completes, even when it throws.
		/// </summary>
		private async Task<int> StartTaskAsync(MethodInfo methodInfo, object?[] parameters)
		{
			_runningTasks.AddCount();

			try
			{
				// The source is kept on the instance so Stop can cancel it. It is cleared before
				// being disposed.
				_cts = new CancellationTokenSource();
				parameters[parameters.Length - 1] = _cts.Token;

				// The target is null because only static methods were selected.
				return await ((Task<int>)methodInfo.Invoke(null, parameters)!).ConfigureAwait(false);
			}
			finally
			{
				_runningTasks.Signal();

				CancellationTokenSource? cts = _cts;
				_cts = null;
				cts?.Dispose();
			}
		}

		/// <summary>
		/// Parameters of type string or object take the raw argument, null included. DateTime is
		/// parsed with invariant culture and RoundtripKind. Other types use their public static
		/// TryParse(string, out T); for example, int turns "42" into 42, and a type with no such
		/// method fails.
		/// </summary>
		private static bool TryMapParameterValue(ParameterInfo parameter, string? arg, out object? value)
		{
			if ((parameter.ParameterType == typeof(string)) || (parameter.ParameterType == typeof(object)))
			{
				value = arg;
				return true;
			}

			if (parameter.ParameterType == typeof(DateTime))
			{
#pragma warning disable CA1305 // Specify IFormatProvider
				if (DateTime.TryParse(arg, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.RoundtripKind, out DateTime date))
				{
					value = date;
					return true;
				}
#pragma warning restore CA1305 // Specify IFormatProvider

				Trace.Out().Warning("Failed to parse '{0}' to '{1}'.", arg, parameter.ParameterType);
				value = null;
				return false;
			}

			// MakeByRefType matches the out parameter of TryParse.
			MethodInfo? tryParseMethod = parameter.ParameterType.GetMethod("TryParse", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string), parameter.ParameterType.MakeByRefType() }, Array.Empty<ParameterModifier>());
			if (tryParseMethod is null)
			{
				Trace.Out().Warning("Type '{0}' does not have 'TryParse' method.", parameter.ParameterType);
				value = null;
				return false;
			}

			// Reflection writes the out value back into slot 1 of this array.
			var methodParameters = new object?[] { arg, null };
			if ((bool)(tryParseMethod.Invoke(null, methodParameters) ?? false))
			{
				value = methodParameters[1];
				return true;
			}

#pragma warning disable CA1863 // Use 'CompositeFormat'
			Trace.Out().Warning("Failed to parse '{0}' to '{1}'.", arg, parameter.ParameterType);
#pragma warning restore CA1863 // Use 'CompositeFormat'
			value = null;
			return false;
		}

		private static readonly CountdownEvent _runningTasks = new(1);
		private static int _shuttingDown;
		private CancellationTokenSource? _cts;
		private Task<int>? _task;
		/// <summary>
		/// Parsed action data: the type, the method name and the string arguments in attribute
		/// order.
		/// </summary>
		private sealed class TaskMethod
		{
			public readonly List<string?> Args = new();
			public string? Method;
			public Type? TaskType;
		}
	}
}
