// Stands in for the Calcium undo model: units of work that can be undone, kept by the undo service.
using System;
using System.Collections.Generic;

namespace Calcium.UndoModel
{
	public interface IUndoableUnit
	{
		string Description { get; }
		void PerformTask();
		void Undo();
	}

	public class UndoableUnit<TArgument> : IUndoableUnit
	{
		readonly Action<TArgument> execute, undo;
		readonly TArgument argument;

		public UndoableUnit(Action<TArgument> execute, Action<TArgument> undo, string description, TArgument argument = default)
		{
			this.execute = execute;
			this.undo = undo;
			this.argument = argument;
			Description = description;
		}

		public string Description { get; }
		public void PerformTask() => execute(argument);
		public void Undo() => undo(argument);
	}

	/// <summary>Keeps the performed units; Undo reverts the last one.</summary>
	public class UndoService
	{
		readonly Stack<IUndoableUnit> undoStack = new Stack<IUndoableUnit>();

		public void PerformUnit(IUndoableUnit unit)
		{
			unit.PerformTask();
			undoStack.Push(unit);
		}

		public bool CanUndo() => undoStack.Count > 0;

		public void Undo() => undoStack.Pop().Undo();

		public void Clear() => undoStack.Clear();
	}
}
