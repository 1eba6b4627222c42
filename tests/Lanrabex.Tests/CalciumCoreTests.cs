/*
 * Tests Calcium messaging, the dependency container, transfer progress notifications and signed
 * configuration files. The messenger tests use one Subscriber for two message types, which shows
 * delivery to a subscriber of a base message type, no delivery after unsubscribing, and that
 * PublishAsync runs the handler synchronously up to its first await. The container tests cover
 * default-type resolution and singleton and transient factories. The last test writes a config
 * with an RSA private key and password, then reads it back under right and wrong keys and
 * passwords.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Calcium;
using Calcium.Cryptography;
using Calcium.Cryptography.Implementation;
using Calcium.InversionOfControl;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Views;
using Lanrabex.Licensing;
using Lanrabex.RemoteConfiguration;
using Lanrabex.UI.Controls;
using Xunit;

namespace Lanrabex.Tests
{
	public class CalciumCoreTests
	{
		/// <summary>
		/// Handles two message types and keeps the last message received, so tests can check what
		/// arrived.
		/// </summary>
		class Subscriber : IMessageSubscriber<MessageBase<AppLicenseType>>, IMessageSubscriber<AppBarStateChangingEvent>
		{
			public object Received;

			public Task ReceiveMessageAsync(MessageBase<AppLicenseType> message)
			{
				Received = message;
				return Task.CompletedTask;
			}

			public Task ReceiveMessageAsync(AppBarStateChangingEvent message)
			{
				// Set before any await, as the app's back-key handlers do.
				Received = message;
				// The delay keeps the returned task unfinished, which lets a test see PublishAsync
				// still pending after the handler has already run.
				return Task.Delay(50);
			}
		}

		[Fact]
		public async Task MessageReachesSubscriberOfItsBaseTypeAndNotAfterUnsubscribe()
		{
			var messenger = new Messenger();
			var subscriber = new Subscriber();
			messenger.Subscribe(subscriber);
			// AppLicenseTypeChangedMessage reaches the subscriber through its
			// MessageBase<AppLicenseType> handler.
			var message = new AppLicenseTypeChangedMessage(this, AppLicenseType.Paid);

			await messenger.PublishAsync(message);
			Assert.Same(message, subscriber.Received);

			messenger.Unsubscribe(subscriber);
			// Received is cleared so the later Null assert shows that the second publish reached
			// nobody.
			subscriber.Received = null;
			await messenger.PublishAsync(message);
			Assert.Null(subscriber.Received);
		}

		[Fact]
		public void SubscriberRunsSynchronouslyUpToItsFirstAwait()
		{
			var messenger = new Messenger();
			var subscriber = new Subscriber();
			messenger.Subscribe(subscriber);
			var message = new AppBarStateChangingEvent(this, ApplicationBarState.Minimized, ApplicationBarState.Expanded);

			// Not awaited: Received must already be set by the synchronous part of the handler
			// while the task is still pending.
			var publishing = messenger.PublishAsync(message);

			Assert.Same(message, subscriber.Received);
			Assert.False(publishing.IsCompleted);
		}

		[Fact]
		public void UnregisteredInterfaceResolvesToItsDefaultTypeThroughItsInjectionConstructor()
		{
			// INagLogic is never registered in this test, so Resolve must create the default
			// NagLogic.
			var nagLogic = Dependency.Resolve<INagLogic>();

			Assert.IsType<NagLogic>(nagLogic);
			// The [InjectDependencies] constructor gives 14 days without a timer and at most 15 seconds.
			Assert.Equal(6, nagLogic.GetNagResult(DateTime.UtcNow.AddDays(-20.5)).SecondsRemaining);
			Assert.Equal(15, nagLogic.GetNagResult(DateTime.UtcNow.AddDays(-40.5)).SecondsRemaining);
		}

		[Fact]
		public void FactoryRegistrationIsSingletonUnlessToldOtherwise()
		{
			var container = new FrameworkContainer();
			// A factory registered without a flag yields one shared instance, and passing false
			// makes each Resolve call the factory again. An interface with no registration throws
			// ResolutionException.
			container.Register<INagLogic>(() => new NagLogic());
			container.Register<object>(() => new object(), false);

			Assert.Same(container.Resolve<INagLogic>(), container.Resolve<INagLogic>());
			Assert.NotSame(container.Resolve<object>(), container.Resolve<object>());
			Assert.Throws<ResolutionException>(() => container.Resolve<IMessageSubscriber<string>>());
		}

		[Fact]
		public void DownloadProgressNotifiesOnlyWhenTheValueChanges()
		{
			// With 2048 bytes in total, 512 received is 25 percent, and setting BytesReceived
			// raises notices for it and for PercentComplete.
			var transfer = new TransferInfo { FileSizeInBytes = 2048 };
			var changed = new List<string>();
			transfer.PropertyChanged += (_, e) => changed.Add(e.PropertyName);

			transfer.BytesReceived = 512;
			Assert.Equal(new[] { nameof(TransferInfo.BytesReceived), nameof(TransferInfo.PercentComplete) }, changed);
			Assert.Equal(25, transfer.PercentComplete);

			changed.Clear();
			// Assigning the same value again must raise no PropertyChanged at all.
			transfer.BytesReceived = 512;
			Assert.Empty(changed);
		}

		[Fact]
		public async Task SignedConfigurationExportReadsBackOnlyWithItsKeyAndPassword()
		{
			// The generator resolves an ISigner, so RsaSigner is registered before use.
			Dependency.Register<ISigner>(() => new RsaSigner());
			using var rsa = RSA.Create(2048);
			using var otherRsa = RSA.Create(2048);
			var file = Path.GetTempFileName();
			var generator = new ConfigGenerator();
			// The file is signed with the private key XML and protected with the password
			// "secret".
			await generator.GenerateBinaryConfigAsync(new Dictionary<string, object> { ["HomepageUrl"] = "https://example.com/" },
				file, "secret", rsa.ToXmlString(true));

			var settings = (await generator.GetSettingsFromFile(file, "secret", rsa.ToXmlString(false))).ToList();

			Assert.Equal("HomepageUrl", Assert.Single(settings).Name);
			Assert.Equal("https://example.com/", settings[0].SettingValue?.ToString());
			// Reading with the matching public key and password returns the one setting. Another
			// public key throws CryptographicException, and a wrong password throws some
			// exception.
			await Assert.ThrowsAsync<CryptographicException>(() => generator.GetSettingsFromFile(file, "secret", otherRsa.ToXmlString(false)));
			await Assert.ThrowsAnyAsync<Exception>(() => generator.GetSettingsFromFile(file, "wrong", rsa.ToXmlString(false)));
			File.Delete(file);
		}
	}
}
