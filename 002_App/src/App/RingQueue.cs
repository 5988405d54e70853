/*
 * Fixed-size circular queue: enqueue writes at the producer cursor and dequeue reads at the
 * consumer cursor, both counting sequences that only grow. A slot is found by masking the sequence
 * with capacity − 1. Each side spins until the other has moved far enough, so enqueue waits while
 * the queue is full and dequeue waits while it is empty.
 */
using System.Threading;

namespace App {
    public class RingQueue<T> {

        private readonly T[] entries;
        private readonly int modMask;
        private Volatile.Long consumerCursor = default;
        private Volatile.Long producerCursor = default;

        public RingQueue (int capacity) {
            // Rounds up with a minimum of 2: 5 becomes 8, 8 stays 8, and 0 or 1 become 2.
            capacity = NextPowerOfTwo(capacity);
            modMask = capacity - 1;
            entries = new T[capacity];
        }

        public void enqueue (T item) {

            long sequence = producerCursor.readAcquireFence() + 1;

            long wrapPoint = sequence - entries.Length;
            long cachedGatingSequence = consumerCursor.readAcquireFence();

            // With capacity 4, producer at 4 and consumer at 0, sequence 5 gives wrap point 1, so
            // this spins until the consumer has taken sequence 1, whose slot sequence 5 reuses.
            while (wrapPoint > cachedGatingSequence) {
                cachedGatingSequence = consumerCursor.readAcquireFence();
                Thread.SpinWait(1);
            }

            this[sequence] = item;

            // The item is stored before the cursor moves, so a reader that sees the new cursor
            // finds the item already in its slot.
            producerCursor.writeReleaseFence(sequence);
        }

        public T dequeue () {

            long sequence = consumerCursor.readAcquireFence() + 1;

            while (producerCursor.readAcquireFence() < sequence) {
                Thread.SpinWait(1);
            }

            T item = this[sequence];

            consumerCursor.writeReleaseFence(sequence);

            return item;
        }

        public bool dequeue (out T obj) {

            long sequence = consumerCursor.readAcquireFence() + 1;

            if (producerCursor.readAcquireFence() < sequence) {
                obj = default;
                return false;
            }

            obj = dequeue();

            return true;
        }

        public T this[long index] {
            get => entries[index & modMask];
            set => entries[index & modMask] = value;
        }

        public int capacity => entries.Length;

        public int count => (int)(producerCursor.readFullFence() - consumerCursor.readFullFence());

        private static int NextPowerOfTwo (int x) {

            int result = 2;

            while (result < x) {
                result <<= 1;
            }

            return result;
        }
    }
}
