/*
 * Wraps a long so that it sits alone on a 64-byte cache line, and offers reads and writes with a
 * chosen strength of memory fence plus atomic read-modify-write operations. Fenced reads put the
 * barrier after the load and fenced writes put it before the store, giving acquire and release
 * ordering; full fences surround the access.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace App
{
	public static class Volatile
	{
		private const int CacheLineSize = 64;

		/// <summary>
		/// The value sits at offset 64 with 64 bytes of padding before it and 64 after, so data on
		/// either side never shares its cache line.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Size = CacheLineSize * 2)]  // 128-bytes to avoid sharing
		public struct Long
		{
			[FieldOffset(CacheLineSize)]
			private long _value;

			public Long(long value)
			{
				_value = value;
			}

			public long readUnfenced()
			{
				return _value;
			}

			public long readAcquireFence()
			{
				long value = _value;
				Thread.MemoryBarrier();
				return value;
			}

			public long readFullFence()
			{
				Thread.MemoryBarrier();
				return _value;
			}

			[MethodImpl(MethodImplOptions.NoOptimization)]
			public long readCompilerOnlyFence()
			{
				return _value;
			}

			public void writeReleaseFence(long newValue)
			{
				Thread.MemoryBarrier();
				_value = newValue;
			}

			public void writeFullFence(long newValue)
			{
				Thread.MemoryBarrier();
				_value = newValue;
				Thread.MemoryBarrier();
			}

			[MethodImpl(MethodImplOptions.NoOptimization)]
			public void writeCompilerOnlyFence(long newValue)
			{
				_value = newValue;
			}

			public void writeUnfenced(long newValue)
			{
				_value = newValue;
			}

			/// <summary>
			/// Returns true only when the stored value equalled comparand and was replaced; add,
			/// increment and decrement return the new value, while exchange returns the old one.
			/// </summary>
			public bool compareExchange(long newValue, long comparand)
			{
				return Interlocked.CompareExchange(ref _value, newValue, comparand) == comparand;
			}

			public long exchange(long newValue)
			{
				return Interlocked.Exchange(ref _value, newValue);
			}

			public long add(long delta)
			{
				return Interlocked.Add(ref _value, delta);
			}

			public long increment()
			{
				return Interlocked.Increment(ref _value);
			}

			public long decrement()
			{
				return Interlocked.Decrement(ref _value);
			}

			public override string ToString()
			{
				return readFullFence().ToString();
			}
		}
	}
}
