/*
 * Tests two services without the started app. A media-next key dispatched to the current media
 * session must reach a messenger subscriber as the Next button pressed down. Log entries written
 * to LocalStorageAndAnalyticsLog must read back as XML that a level query selects by severity.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.XPath;
using Android.Media.Session;
using Android.Views;
using Calcium;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Analytics;
using Lanrabex.Browser.Services;
using Lanrabex.Logging;
using Lanrabex.Logging.Loggers;
using Xunit;

namespace Lanrabex.Tests
{
	public class EnterpriseServicesTests
	{
		class MediaButtonSubscriber : IMessageSubscriber<MediaButtonEvent>
		{
			/// <summary>
			/// Null until a message arrives; it then holds the last payload.
			/// </summary>
			public (MediaButton, KeyAction)? Received;

			public Task ReceiveMessageAsync(MediaButtonEvent message)
			{
				Received = message.Payload;
				return Task.CompletedTask;
			}
		}

		[Fact]
		public void HardwareNextButtonIsPublishedAsTheNextMediaButton()
		{
			var subscriber = new MediaButtonSubscriber();
			Dependency.Resolve<IMessenger>().Subscribe(subscriber);
			// Listening starts before the dispatch, so the listener is in place when the key
			// arrives.
			new MediaButtonListener().StartListening();

			Assert.True(MediaSession.Current.DispatchMediaButton(Keycode.MediaNext));

			Assert.Equal((MediaButton.Next, KeyAction.Down), subscriber.Received);
			// Unsubscribing keeps the shared messenger from calling this subscriber in later
			// tests.
			Dependency.Resolve<IMessenger>().Unsubscribe(subscriber);
		}

		[Fact]
		public async Task LogEntriesAreStoredAsTheLogViewerReadsThem()
		{
			// A mock analytics service is registered only when none is, since the container is
			// shared by the process.
			if (!Dependency.IsRegistered<IAnalyticsService>())
				Dependency.Register<IAnalyticsService>(new MockAnalyticsService());
			var log = new LocalStorageAndAnalyticsLog();
			// Clearing first keeps entries from earlier tests out of the Single check.
			log.Clear();

			await log.WriteAsync(LogLevel.Info, "started", null, null);
			await log.WriteAsync(LogLevel.Error, "failed", null, null, lineNumber: 7);

			// The XPath keeps only Error, Warn and Fatal entries, so the Info entry drops out and
			// only "failed" remains, with its line number 7.
			var errors = XDocument.Parse(log.ReadLog()).XPathSelectElements("/Log/Entry[LogLevel = 'Error' or LogLevel = 'Warn' or LogLevel = 'Fatal']")
				.Select(e => new LogEntry(e)).ToList();
			Assert.Equal("failed", Assert.Single(errors).Message);
			Assert.Equal(7, errors[0].LineNumber);
			log.Clear();
			// Once cleared, ReadLog returns null.
			Assert.Null(log.ReadLog());
		}
	}
}
