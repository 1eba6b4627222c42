using Android.Views; namespace Lanrabex.Browser.Controls{interface IView{ViewStates Visibility{get; set;}}}
