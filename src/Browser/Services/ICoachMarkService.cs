/*
 * Shows or dismisses the coach mark at a given CoachMarkLocation.
 */
namespace Lanrabex.Browser.Services
{
	public interface ICoachMarkService {

		void ShowCoachMark(CoachMarkLocation location);
		void DismissCoachMark(CoachMarkLocation location);
	}
}
