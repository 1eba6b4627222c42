using Android.Media;
using Calcium;
using System;
using System.Text;
using static Android.Media.AudioTrack;

namespace Lanrabex.Browser.Services.Implementation
{
	class BeepService : IBeepService
	{
		public void SoundTone(
			uint durationMS = 1000, uint frequencyOfTone = 1200)
		{
			AssertArg.IsGreaterThan(0, durationMS, nameof(durationMS));
			AssertArg.IsGreaterThan(0, frequencyOfTone, nameof(frequencyOfTone));

			// The sample count at 44100 Hz. For example, 1000 ms gives 44100 mono samples, which
			// is 88200 bytes.
			int intMS = (int)((double)durationMS / 1000 * (double)44100);
			double[] dataSnd = new double[intMS];
			byte[] audioBuffer = new byte[2 * intMS]; //2 bytes per sample

			// Fill the double array with the waveform.
			int i;
			for (i = 0; i < intMS; i++)
			{
				// The samples per cycle use integer division. For example, 44100/1200 gives 36, so
				// the tone actually plays at 1225 Hz.
				dataSnd[i] = Math.Sin((2 * Math.PI) * i / ((uint)44100 / frequencyOfTone));
			}

			// Fill the byte array from the double array.
			int byteIndex = 0;
			// Since waveform data is -1.0 to 1.0, convert it to byte signed value -32767 to +32767 by multiplying by 32767.
			foreach (double sample in dataSnd)
			{
				// Stored as little-endian signed 16-bit samples, the layout Pcm16bit expects.
				Int16 pcmValue = (short)(sample * 32767);                   // convert to 16 bit integer.
				audioBuffer[byteIndex++] = (byte)(pcmValue & 0xFF);         // low byte
				audioBuffer[byteIndex++] = (byte)((pcmValue & 0xFF00) >> 8);// high byte
			}

			var byteLength = audioBuffer.Length;
			var track = new AudioTrack(
				Stream.Music,
				44100,
				ChannelOut.Mono,
				Android.Media.Encoding.Pcm16bit,
				byteLength,
				AudioTrackMode.Static);

			// Start writing from byte zero.
			track.Write(audioBuffer, 0, audioBuffer.Length);
			// Have AudioTrack ready to play the sound when MarkerReach occurs. Handle MarkerReach so that the notification only occurs when the sound has completed.
			track.SetNotificationMarkerPosition(intMS);
			void Track_MarkerReached(object sender, MarkerReachedEventArgs args)
			{
				track.MarkerReached -= Track_MarkerReached;
				// Releases the native track once playback finishes, because nothing else keeps a
				// reference to it.
				track.Release();
			}
			track.MarkerReached += Track_MarkerReached;
			track.Play();
		}

		/// <summary>
		/// Sound the Tone for soundMS then silence the tone for silenceMS.
		/// </summary>
		/// <param name="soundMS"></param>
		/// <param name="silenceMS"></param>
		/// <param name="frequencyOfTone"></param>
		public void SoundToneFollowedBySilence(
			uint soundMS, uint silenceMS, uint playCount, uint frequencyOfTone)
		{
			AssertArg.IsGreaterThan(0, soundMS, nameof(soundMS));
			AssertArg.IsGreaterThan(0, playCount, nameof(playCount));
			AssertArg.IsGreaterThan(0, frequencyOfTone, nameof(frequencyOfTone));

			double silenceSeconds = ((double)silenceMS / 1000);

			int soundIntMS = (int)((double)soundMS / 1000 * (double)44100);

			// Calculate multiple of the waveform so that it ends when it returns to the center line.
			long ended = (soundIntMS - soundIntMS % ((long)44100 / frequencyOfTone));
			if (ended > soundIntMS)
			{
				ended = soundIntMS;
			}

			// The silence is left as zeroed bytes at the end of the buffer.
			int silenceIntMS = (int)(silenceSeconds * (double)44100);
			int totalIntMS = soundIntMS + silenceIntMS;

			byte[] audioBuffer = new byte[2 * totalIntMS]; //2 bytes per sample

			int byteIndex = 0;
			// Since waveform data is -1.0 to 1.0, convert it to byte signed value -32767 to +32767 by multiplying by 32767.
			for (int i = 0; i < ended; i++)
			{
				Int16 pcmValue = (short)(Math.Sin((2 * Math.PI) * i / ((uint)44100 / frequencyOfTone)) * 32767);                   // convert to 16 bit integer.
				audioBuffer[byteIndex++] = (byte)(pcmValue & 0xFF);         // low byte.
				audioBuffer[byteIndex++] = (byte)((pcmValue & 0xFF00) >> 8);// high byte.

				// Break when come back to zero.
				if (i == ended - 2 && pcmValue == 0)
				{
					break;
				}
			}

			var byteLength = audioBuffer.Length;

			var track = new AudioTrack(
				Stream.Music,
				44100,
				ChannelOut.Mono,
				Android.Media.Encoding.Pcm16bit,
				byteLength,
				AudioTrackMode.Static);

			// Fill the track with the audio data.
			track.Write(audioBuffer, 0, audioBuffer.Length);

			// See if we are suppose to play the sound more than one time.
			int length = audioBuffer.Length / 2;
			if (playCount > 1)
			{
				// The loop count counts extra repeats, so playCount 3 plays the buffer three times
				// in all.
				track.SetLoopPoints(0, length, (int)playCount - 1);
			}

			// The marker falls after every repeat, so the track is released only after the last
			// loop.
			track.SetNotificationMarkerPosition((int)(length * playCount));

			void Track_MarkerReached(object sender, MarkerReachedEventArgs args)
			{
				track.MarkerReached -= Track_MarkerReached;
				track.Release();
			}

			track.MarkerReached += Track_MarkerReached;
			track.Play();
		}

	}
}
