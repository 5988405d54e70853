/*
 * Registers implementation types under the interfaces they serve and builds instances by
 * reflection when asked. Registration maps each interface to a descriptor holding the
 * implementation type, with open generic interfaces reduced to their definition. Resolving first
 * looks for the exact requested type, then for its generic definition. It then calls the
 * implementation's first public constructor and resolves each parameter from the same map. An
 * exact registration keeps its first instance as a singleton, and a closed generic made from an
 * open definition is cached under its closed type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.IOC
{
    /// <summary>
    /// IoC 컨테이너 스타일로 서비스 관리
    /// </summary>
    public class ServicesContainer : IServicesRegistrar, ITypeRegistrar, IServicesContainer
    {
        /// <summary>
        /// 컨테이너 서비스 종속성
        /// </summary>
        /// <param name="dependencies"></param>
        /// <returns></returns>
        public ITypeRegistrar injects(params Type[] dependencies)
        {
            return injects(dependencies as IEnumerable<Type>);
        }

        /// <summary>
        /// 컨테이너 서비스 종속성
        /// </summary>
        /// <param name="dependencies"></param>
        /// <returns></returns>
        public ITypeRegistrar injects(IEnumerable<Type> dependencies)
        {
            // Each type is registered under every interface GetInterfaces gives, inherited ones
            // included, and a type with no interfaces registers nothing.
            foreach (Type dependency in dependencies)
            {
                inject(dependency, dependency.GetInterfaces());
            }
            return this;
        }

        /// <summary>
        /// 컨테이너 서비스 종속성
        /// </summary>
        /// <param name="dependency"></param>
        /// <param name="interfaces"></param>
        /// <returns></returns>
        public ITypeRegistrar inject(Type dependency, params Type[] interfaces)
        {
            return inject(dependency, interfaces as IEnumerable<Type>);
        }

        /// <summary>
        /// 컨테이너 서비스 종속성
        /// </summary>
        /// <param name="dependency"></param>
        /// <param name="interfaces"></param>
        /// <returns></returns>
        public ITypeRegistrar inject(Type dependency, IEnumerable<Type> interfaces)
        {
            foreach (Type dependencyInterface in interfaces)
            {
                // The indexer overwrites, so registering the same interface again replaces the
                // descriptor and drops any instance already made for it.
                _services[GetRegistrableType(dependencyInterface)] = new ServiceDescriptor { serviceType = dependency };
            }
            return this;
        }

        private static Type GetRegistrableType(Type type)
        {
            // GetInterfaces on Store<> yields IStore<T> with T still a parameter, so it is stored
            // as IStore<>; a closed IStore<int> stays as it is.
            return (type.IsGenericType && type.ContainsGenericParameters) ? type.GetGenericTypeDefinition() : type;
        }

        /// <summary>
        /// 컨테이너의 서비스 인스턴스
        /// </summary>
        /// <typeparam name="TService"></typeparam>
        /// <returns></returns>
        public TService getInstance<TService>()
        {
            return (TService)getInstance(typeof(TService));
        }

        /// <summary>
        /// 컨테이너의 서비스 인스턴스
        /// </summary>
        /// <param name="serviceType"></param>
        /// <returns></returns>
        public object getInstance(Type serviceType)
        {
            return _getInstance(serviceType);
        }

        private object _getInstance(Type serviceType)
        {
            // The exact key wins, so a closed type cached earlier is returned again before the
            // open definition is consulted.
            if (_services.ContainsKey(serviceType))
            {
                return getInstance(_services[serviceType]);
            }
            // For IStore<int> this gives IStore<>, which finds the Store<> registration.
            Type serviceTypeDefinition = serviceType.IsGenericType ? serviceType.GetGenericTypeDefinition() : null;
            if (serviceTypeDefinition != null && _services.ContainsKey(serviceTypeDefinition))
            {
                return getGenericInstance(serviceType, _services[serviceTypeDefinition].serviceType);
            }
            // The type's ToString fills the message, as in "System.IDisposable 서비스 등록 실패."; an
            // unregistered constructor parameter type ends here too through createInstance.
            throw new Exception(string.Format("{0} 서비스 등록 실패.", serviceType));
        }

        private object getInstance(ServiceDescriptor serviceDescriptor)
        {
            // The first request creates the instance and stores it in the descriptor, and later
            // requests return that stored instance.
            return serviceDescriptor.instance ?? (serviceDescriptor.instance = createInstance(serviceDescriptor.serviceType));
        }

        private object getGenericInstance(Type serviceType, Type genericDefinition)
        {
            Type[] typeArguments = serviceType.GetGenericArguments();
            // The requested type's arguments are passed positionally, so Store<T> : IStore<T> with
            // IStore<int> gives Store<int>.
            Type serviceInstanceType = genericDefinition.MakeGenericType(typeArguments);

            object serviceInstance = createInstance(serviceInstanceType);
            // Caching under the closed type sends the next request for it through the exact
            // branch, which returns this same instance.
            _services[serviceType] = new ServiceDescriptor { serviceType = serviceInstanceType, instance = serviceInstance };

            return serviceInstance;
        }

        private object createInstance(Type serviceType)
        {
            // GetConstructors returns only public instance constructors, so a type without one
            // makes First throw InvalidOperationException.
            System.Reflection.ConstructorInfo firstConstructor = serviceType.GetConstructors().First();
            object[] depedencies = firstConstructor.GetParameters().Select(p => getInstance(p.ParameterType)).ToArray();

            return firstConstructor.Invoke(depedencies);
        }

        /// <summary>
        /// Keys are registered interfaces or open definitions, plus the closed generic types added
        /// on resolution.
        /// </summary>
        private readonly IDictionary<Type, ServiceDescriptor> _services = new Dictionary<Type, ServiceDescriptor>();
    }

    /// <summary>
    /// Pairs an implementation type with its lazily created instance.
    /// </summary>
    internal class ServiceDescriptor
    {
        public Type serviceType { get; set; }
        public object instance { get; set; }
    }
}
