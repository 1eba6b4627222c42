// Stands in for the Calcium accelerometer: raises ReadingChanged with each reading while monitoring.
using System;
using System.Numerics;

namespace Calcium.Device.Sensors
{
	public class AccelerometerReading
	{
		public AccelerometerReading(Vector3 rawAcceleration) => RawAcceleration = rawAcceleration;
		/// <summary>In units of gravity, along the device's x, y and z axes.</summary>
		public Vector3 RawAcceleration { get; }
	}

	public class AccelerometerReadingChangedEventArgs : EventArgs
	{
		public AccelerometerReadingChangedEventArgs(AccelerometerReading reading) => Reading = reading;
		public AccelerometerReading Reading { get; }
	}

	public interface IAccelerometer
	{
		event EventHandler<AccelerometerReadingChangedEventArgs> ReadingChanged;
		void StartMonitoring();
		void StopMonitoring();
	}

	/// <summary>The device's sensor (or the host acting for it) reports readings through Report.</summary>
	public class Accelerometer : IAccelerometer
	{
		bool monitoring;

		public event EventHandler<AccelerometerReadingChangedEventArgs> ReadingChanged;

		public void StartMonitoring() => monitoring = true;
		public void StopMonitoring() => monitoring = false;

		public void Report(float x, float y, float z)
		{
			if (monitoring)
				ReadingChanged?.Invoke(this, new AccelerometerReadingChangedEventArgs(new AccelerometerReading(new Vector3(x, y, z))));
		}
	}
}
