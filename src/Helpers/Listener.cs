/*
 * Create fills a null reference with a new T; Dispose disposes any instance and always resets the
 * reference to default.
 */
using System;

namespace Helpers
{
	public static class Listener
	{
		public static void Create<T>(ref T listener) where T : new()
		{
			if (listener == null)
			{
				listener = new T();
			}
		}

		public static void Dispose<T>(ref T listener) where T : IDisposable
		{
			if (listener != null)
			{
				listener.Dispose();
			}
			listener = default(T);
		}
	}
}
