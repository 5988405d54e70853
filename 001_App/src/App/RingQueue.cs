using System.Threading;

namespace App {
    /// <summary>
    /// Internally uses a ring buffer to store items to facilitate wait free items to be added and removed.
    /// </summary>
    public class RingQueue<T> {
        /// <summary>
        /// This class performs a function similar to a "Bounded buffer"
        /// http://en.wikipedia.org/wiki/Circular_buffer
        /// </summary>

        private readonly T[] entries;
        /// <summary>
        /// Equals capacity - 1. index &amp; modMask equals index % capacity only because capacity
        /// is a power of two.
        /// </summary>
        private readonly int modMask;

        /// <summary>
        /// The cursors hold the last consumed and last produced sequence numbers. They only grow,
        /// and their difference is the item count.
        /// </summary>
        private Volatile.Long consumerCursor;
        private Volatile.Long producerCursor;

        /// <summary>
        /// Construct a RingQueue with a given capacity.
        /// </summary>
        /// <param name="capacity">Capacity is rounded up to next power of two if not already one</param>
        public RingQueue(int capacity) {
            // Example: 5 becomes 8, giving modMask 7.
            capacity = NextPowerOfTwo(capacity);
            modMask = capacity - 1;
            entries = new T[capacity];

        }

        /// <summary>
        /// Enqueue an element, wait if the ring if full
        /// </summary>
        public void enqueue(T item) {
            long item2Write = this.producerCursor.readAcquireFence() + 1;
            // Negative until the ring has wrapped once. With 8 slots, writing sequence 9 needs the
            // consumer to have passed 1, so the slot being reused has already been read.
            long wrapPoint = item2Write - this.entries.Length;
            long cachedGate = this.consumerCursor.readAcquireFence();
            // Busy-waits while the ring is full. The cursor is read then written without
            // compare-and-swap, so this only holds for a single producer.
            while ( wrapPoint > cachedGate) {
                cachedGate = this.consumerCursor.readAcquireFence();
                Thread.SpinWait(1);
            }
            // The slot is filled before the cursor is published with release semantics, so a
            // consumer that sees the new cursor also sees the item.
            this[item2Write] = item;
            this.producerCursor.writeReleaseFence( item2Write );
        }

        /// <summary>
        /// Dequeue an element, wait if the ring is empty
        /// </summary>
        public T dequeue() {
            // The consumer cursor is also advanced without compare-and-swap, so this only holds
            // for a single consumer.
            var itemToRead = this.consumerCursor.readAcquireFence()+1;

            while (this.producerCursor.readAcquireFence() < itemToRead) {
                Thread.SpinWait(1);
            }
            var item = this[itemToRead];
            this.consumerCursor.writeReleaseFence(itemToRead);
            return item;
        }
        public bool dequeue(out T obj) {
            var itemToRead = this.consumerCursor.readAcquireFence()+1;

            // Only checks for emptiness; dequeue() then reads the cursors again to take the item.
            if (this.producerCursor.readAcquireFence() < itemToRead) {
                obj = default(T);
                return false;
            }
            
            obj = this.dequeue();
            return true;
        }

        /// <summary>
        /// Store and retrieve the element from the rings buffer using a bitmask to bound the index.
        /// </summary>
        public T this[long index]{
            get { return entries[index & modMask]; } set{entries[index & modMask] = value;}
        }

        /// <summary>
        /// The total capacity of the queue
        /// </summary>
        public int capacity { get { return entries.Length; } }

        /// <summary>
        /// Amount of items in the queue
        /// </summary>
        public int count { get{ return (int)( this.producerCursor.readFullFence() - this.consumerCursor.readFullFence());} }

        /// <summary>
        /// Magic to get the next power of two.
        /// </summary>
        private static int NextPowerOfTwo(int x){
            // Starts at 2, so 0, 1 and negative capacities all give 2.
            int res = 2;
            while (res <x){ res <<= 1; }
            return res;
        }
    }
}
