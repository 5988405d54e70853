using System.Collections.Generic;
using System.Linq;
using App;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// A13 collections.
    /// </summary>
    public class CollectionsTests
    {
        // The ring keeps its order across the wrap; an empty ring gives nothing.
        [Fact]
        public void RingQueueWrapsInOrder()
        {
            var ring = new RingQueue<int>(3);
            Assert.Equal(4, ring.capacity);
            for (int i = 1; i <= 4; i++) ring.enqueue(i);
            Assert.Equal(1, ring.dequeue());
            Assert.Equal(2, ring.dequeue());
            ring.enqueue(5);
            ring.enqueue(6);
            Assert.Equal(4, ring.count);
            Assert.Equal(new[] { 3, 4, 5, 6 }, new[] { ring.dequeue(), ring.dequeue(), ring.dequeue(), ring.dequeue() });
            Assert.False(ring.dequeue(out int none));
        }

        public class Target { public string Name; public int Size; }

        // Sequences are chunked, collected and averaged without their outliers.
        [Fact]
        public void SequencesChunkedAndAveraged()
        {
            List<List<int>> chunks = Enumerable.Range(1, 5).chunk(2).toList();
            Assert.Equal(new[] { 3, 4 }, chunks[1]);
            Assert.Equal(new[] { 5 }, chunks[2]);
            Assert.Equal(2, new[] { "a", "A", "b" }.toHashSet(System.StringComparer.OrdinalIgnoreCase).Count);
            int sum = 0;
            new[] { 1, 2, 3 }.forEach(i => sum += i).ToList();
            Assert.Equal(6, sum);
            Assert.Equal(10.0, new List<double> { 10, 10, 10, 10, 1000 }.normalizedMean());
#if LAUNCHER
            var target = new Target();
            new Dictionary<string, object> { { "Name", "n" }, { "Size", 3 }, { "Missing", 1 } }.mapping(target);
            Assert.Equal("n", target.Name);
            Assert.Equal(3, target.Size);
#endif
        }
    }
}
