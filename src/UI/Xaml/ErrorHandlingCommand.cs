/*
 * A UICommand that catches any exception from its execute action, logs it with the call site
 * recorded when it was built (caller file and line, execute delegate name), and breaks into the
 * debugger if one is attached. The exception is not rethrown, so Execute returns normally. The
 * non-generic form fixes the parameter type to object, and both set a default icon font.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Calcium;
using Calcium.Logging;
using Calcium.UIModel.Input;
using Lanrabex.Analytics;
using Lanrabex.Browser;
using Lanrabex.ServiceModel;

namespace Lanrabex.UI.Xaml
{

  public class ErrorHandlingCommand<T> : UICommand<T>
  {
    private readonly string filePath;
    private readonly int lineNumber;
    private readonly string canExecuteMethodName;
    private readonly string executeMethodName;
    private IAnalyticsService analyticsService_UseProperty;

    /// <summary>
    /// Resolved on first read and cached; if Resolve returns null, it is resolved again on the next
    /// read.
    /// </summary>
    internal IAnalyticsService AnalyticsService
    {
      get
      {
        if (analyticsService_UseProperty == null)
        {
          analyticsService_UseProperty = Dependency.Resolve<IAnalyticsService>();
        }

        return analyticsService_UseProperty;
      }
    }

    /// <summary>
    /// filePath and lineNumber are filled in at the call site by the caller-info attributes, so
    /// they point at where the command was created.
    /// </summary>
    public ErrorHandlingCommand(string id,
      Action<T> executeAction,
      Func<T, bool> canExecuteFunc = null,
      [CallerFilePath] string filePath = null,
      [CallerLineNumber] int lineNumber = 0)
      : base(executeAction, canExecuteFunc)
    {
      Id = id.IsNotNull(nameof(id));
      this.filePath = filePath;
      this.lineNumber = lineNumber;

      if (executeAction != null)
      {
        executeMethodName = executeAction.Method.Name;
      }

      if (canExecuteFunc != null)
      {
        canExecuteMethodName = canExecuteFunc.Method.Name;
      }
      // The default icon font can be replaced after construction by setting IconFont.
      IconFont = GlobalResources.FontsInternal.MaterialIconsName;
    }

    public override void Execute(T parameter = default)
    {
      ExecuteCore(parameter);
    }

    private void ExecuteCore(T parameter)
    {
      try
      {
        // Only exceptions thrown from execution are caught here; CanExecute is not wrapped.
        base.Execute(parameter);
      }
      catch (Exception ex)
      {
        // Errors from resolving or writing the log are swallowed so they cannot escape Execute.
        try
        {
          var log = Dependency.Resolve<ILog>();
          log.Error("Error executing command. Id:" + Id, ex, null, executeMethodName, filePath, lineNumber);
        }
        catch (Exception)
        {
        }

        // Without an attached debugger, the failure leaves only the log entry.
        if (Debugger.IsAttached)
        {
          Debugger.Break();
        }
      }
    }
  }

  public class ErrorHandlingCommand : ErrorHandlingCommand<object>
  {
    public ErrorHandlingCommand(
      string id, 
      Action<object> executeAction, 
      Func<object, bool> canExecuteFunc = null, 
      [CallerFilePath]string filePath = null,
      [CallerLineNumber]int lineNumber = 0)
      : base(id, executeAction, canExecuteFunc, filePath, lineNumber)
    {
    }
  }
}
