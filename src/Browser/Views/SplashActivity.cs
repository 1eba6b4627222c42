using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;

namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// The welcome slider shown on first run: the welcome slides in a pager, with Next (the last
	/// slide ends it) and Skip. It ends with an Ok result, which the main activity waits for.
	/// </summary>
	[Activity(Label = "@string/Global_ConsumerAppName", Icon = "@drawable/icon", Theme = "@style/ChildTheme",
		ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize,
		NoHistory = true, Exported = false)]
	public class SplashActivity : AppCompatActivity
	{
		ViewPager viewPager;
		int[] slides;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Industrial builds show their own versions of slides 2 to 4.
			slides = DeploymentConfiguration.Industrial
				? new[] { Resource.Layout.WelcomeSlide1, Resource.Layout.WelcomeSlide2i, Resource.Layout.WelcomeSlide3i, Resource.Layout.WelcomeSlide4i, Resource.Layout.WelcomeSlideFinal }
				: new[] { Resource.Layout.WelcomeSlide1, Resource.Layout.WelcomeSlide2, Resource.Layout.WelcomeSlide3, Resource.Layout.WelcomeSlide4, Resource.Layout.WelcomeSlideFinal };

			SetContentView(Resource.Layout.Welcome);
			viewPager = FindViewById<ViewPager>(Resource.Id.view_pager);
			viewPager.Adapter = new SlidesAdapter(slides);
			FindViewById<Button>(Resource.Id.Welcome_NextButton).Click += (sender, e) =>
			{
				if (viewPager.CurrentItem < slides.Length - 1)
					viewPager.CurrentItem++;
				else
					Close();
			};
			FindViewById<Button>(Resource.Id.Welcome_SkipButton).Click += (sender, e) => Close();
		}

		public override void OnBackPressed() => Close();

		/// <summary>Once seen (or skipped), the slider is not shown at later launches.</summary>
		void Close()
		{
			new Settings.BasicPreferencesManager(this).SetFirstTimeLaunch(false);
			SetResult(Result.Ok);
			Finish();
		}

		/// <summary>One inflated slide layout per page.</summary>
		class SlidesAdapter : PagerAdapter
		{
			readonly int[] layouts;

			public SlidesAdapter(int[] layouts)
			{
				this.layouts = layouts;
			}

			public override int Count => layouts.Length;

			public override bool IsViewFromObject(View view, Java.Lang.Object @object) => view == @object;

			public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
			{
				var view = LayoutInflater.From(container.Context).Inflate(layouts[position], container, false);
				container.AddView(view);
				return view;
			}

			public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => container.RemoveView((View)@object);
		}
	}
}
