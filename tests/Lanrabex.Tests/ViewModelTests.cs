using System.Collections.Generic;
using System.Threading.Tasks;
using Calcium.UIModel.Input;
using Calcium.UndoModel;
using Xunit;

namespace Lanrabex.Tests
{
	public class ViewModelTests
	{
		[Fact]
		public async Task CommandWithAnAsynchronousPredicateIsEnabledAsItsLastRefreshFound()
		{
			bool passwordRequired = false;
			var command = new AsyncActionCommand(_ => Task.CompletedTask, _ => Task.FromResult(passwordRequired));

			await command.RefreshAsync();
			Assert.False(command.CanExecute(null));

			passwordRequired = true;
			command.Refresh();
			await Task.Yield();
			Assert.True(command.Enabled);
			Assert.True(command.CanExecute(null));
		}

		[Fact]
		public void UndoRevertsTheLastUnitWithTheArgumentItWasMadeWith()
		{
			var done = new List<string>();
			var undoService = new UndoService();

			undoService.PerformUnit(new UndoableUnit<string>(e => done.Add("do " + e.Argument), e => done.Add("undo " + e.Argument), "Edit", "bookmark"));
			Assert.True(undoService.CanUndo());

			undoService.Undo();
			Assert.Equal(new[] { "do bookmark", "undo bookmark" }, done);
			Assert.False(undoService.CanUndo());
		}
	}
}
