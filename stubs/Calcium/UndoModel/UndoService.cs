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

	/// <summary>What a unit's actions receive: the argument the unit was made with.</summary>
	public class UnitEventArgs<TArgument> : EventArgs
	{
		public UnitEventArgs(TArgument argument) => Argument = argument;
		public TArgument Argument { get; }
	}

	public class UndoableUnit<TArgument> : IUndoableUnit
	{
		readonly Action<UnitEventArgs<TArgument>> execute, undo;
		readonly UnitEventArgs<TArgument> args;

		public UndoableUnit(Action<UnitEventArgs<TArgument>> execute, Action<UnitEventArgs<TArgument>> undo, string description, TArgument argument = default)
		{
			this.execute = execute;
			this.undo = undo;
			args = new UnitEventArgs<TArgument>(argument);
			Description = description;
		}

		public string Description { get; }
		public void PerformTask() => execute(args);
		public void Undo() => undo(args);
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
