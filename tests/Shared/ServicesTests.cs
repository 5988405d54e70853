/*
 * Tests the type filters on a service collection and the container built from them. Greeter's
 * constructor takes IClock, so resolving IGreeter makes the registered Clock first. Store<> is
 * registered under IStore<> and serves the closed IStore<int>. A type that was never registered
 * throws with its name in the message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.IOC;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// A12 service container.
    /// </summary>
    public class ServicesTests
    {
        public interface IClock { int now(); }
        public interface IGreeter { string greet(); }
        public interface IStore<T> { T item(); }
        public class Clock : IClock { public int now() { return 12; } }
        public class Greeter : IGreeter
        {
            private readonly IClock clock;
            public Greeter(IClock clock) { this.clock = clock; }
            public string greet() { return "hi at " + clock.now(); }
        }
        public class Store<T> : IStore<T> { public T item() { return default(T); } }

        /// <summary>
        /// A List&lt;Type&gt; carrying the collection interface, so the filter extension methods
        /// apply to it.
        /// </summary>
        private class Types : List<Type>, IServiceCollection { }

        // Services picked by the filters are made with their dependencies, once each; an open
        // generic serves every closed type; what is not registered is refused by name.
        [Fact]
        public void RegisteredServicesAreMade()
        {
            var types = new Types { typeof(Clock), typeof(Greeter), typeof(Store<>), typeof(string) };
            // Only Clock implements IClock; except removes string, which the filter had already
            // left out.
            IServiceCollection picked = types.implementing<IClock>().except(typeof(string));
            Assert.Equal(new[] { typeof(Clock) }, picked.ToArray());
            // notImplementing keeps the remaining types in their original order.
            Assert.Equal(new[] { typeof(Greeter), typeof(Store<>), typeof(string) }, types.notImplementing<IClock>().ToArray());

            var container = new ServicesContainer();
            // Clock is registered under IClock, found through GetInterfaces.
            container.injects(picked);
            container.inject(typeof(Greeter), typeof(IGreeter));
            container.inject(typeof(Store<>), typeof(IStore<>));

            Assert.Equal("hi at 12", container.getInstance<IGreeter>().greet());
            // The exact registration caches its first instance, so both lookups return the same
            // object.
            Assert.Same(container.getInstance<IClock>(), container.getInstance(typeof(IClock)));
            Assert.IsType<Store<int>>(container.getInstance<IStore<int>>());
            // IDisposable has neither an exact nor a generic registration, so the lookup throws
            // with the type's name.
            Assert.Equal("System.IDisposable 서비스 등록 실패.", Assert.Throws<Exception>(() => container.getInstance<IDisposable>()).Message);
        }
    }
}
