/*
 * Times one recursive tarai call using DateTime ticks, then prints its result and elapsed seconds.
 */
using System;

namespace ConsoleApplication2
{
	class Program
	{
		private static int tarai(int x, int y, int z)
		{
			if (x <= y) return y;
			return tarai(tarai(x - 1, y, z),
				tarai(y - 1, z, x),
				tarai(z - 1, x, y));
		}

		static void Main(string[] args)
		{
			double begin, end;

			begin = DateTime.Now.Ticks;
			Console.Out.WriteLine(tarai(12, 6, 0));
			end = DateTime.Now.Ticks;
			// Tick difference divided by TicksPerSecond gives seconds, rounded to three places.
			Console.WriteLine("Time:" + Math.Round((end - begin) / TimeSpan.TicksPerSecond, 3) + "[s]");

			Console.ReadLine();
		}
	}
}
