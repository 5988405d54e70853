using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace App.IOC
{
    /// <summary>
    /// 타입 모음을 확장한 인터페이스
    /// </summary>
    internal class TypeCollection : ITypeCollection
    {
        /// <summary>
        /// 내부적으로 사용할 타입 모음
        /// </summary>
        internal IEnumerable<Type> actual { get; set; }

        /// <summary>
        /// Enumerator를 얻는다.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<Type> GetEnumerator()
        {
            return this.actual.GetEnumerator();
        }

        /// <summary>
        /// Enumerator를 얻는다.
        /// </summary>
        /// <returns></returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.actual.GetEnumerator();
        }
    }

    /// <summary>
    /// 서비스 컬렉션 인터페이스를 확장한 IServicesRegistrar의 확장 메서드
    /// </summary>
    public static class IServiceCollectionExtensions
    {
        /// <summary>
        /// 컬렉션의 타입에서, 지정된 타입을 제외한다.
        /// </summary>
        /// <param name="this"></param>
        /// <param name="except"></param>
        /// <returns></returns>
        public static IServiceCollection except(this IServiceCollection @this, IEnumerable<Type> except)
        {
            return new ServiceCollection() { actual = @this.Except(except) };
        }

        /// <summary>
        /// 컬렉션의 타입에서, 지정된 타입을 제외한다.
        /// </summary>
        /// <param name="this"></param>
        /// <param name="except"></param>
        /// <returns></returns>
        public static IServiceCollection except(this IServiceCollection @this, params Type[] except)
        {
            return @this.except(except as IEnumerable<Type>);
        }

        /// <summary>
        /// 지정된 인터페이스를 구현하지 않는 경우, 대상 컬렉션에서 해당 타입을 제외한다.
        /// </summary>
        /// <typeparam name="TService"></typeparam>
        /// <param name="this"></param>
        /// <returns></returns>
        public static IServiceCollection notImplementing<TService>(this IServiceCollection @this)
        {
            return @this.notImplementing(typeof(TService));
        }

        /// <summary>
        /// 지정된 인터페이스를 구현하지 않는 경우, 대상 컬렉션에서 해당 타입을 제외한다.
        /// </summary>
        /// <param name="this"></param>
        /// <param name="tService"></param>
        /// <returns></returns>
        public static IServiceCollection notImplementing(this IServiceCollection @this, Type tService)
        {
            return new ServiceCollection() { actual = @this.Where(s => !tService.IsAssignableFrom(s)) };
        }

        /// <summary>
        /// 지정된 인터페이스를 구현하는 경우, 대상 컬렉션에 해당 인터페이스를 포함한다.
        /// </summary>
        /// <typeparam name="TService"></typeparam>
        /// <param name="this"></param>
        /// <returns></returns>
        public static IServiceCollection implementing<TService>(this IServiceCollection @this)
        {
            return @this.implementing(typeof(TService));
        }

        /// <summary>
        /// 지정된 인터페이스를 구현하는 경우, 대상 컬렉션에 해당 인터페이스를 포함한다.
        /// </summary>
        /// <param name="this"></param>
        /// <param name="tService"></param>
        /// <returns></returns>
        public static IServiceCollection implementing(this IServiceCollection @this, Type tService)
        {
            return new ServiceCollection() { actual = @this.Where(s => tService.IsAssignableFrom(s)) };
        }
    }

    /// <summary>
    /// 서비스 컬렉션 인터페이스 구현
    /// </summary>
    internal class ServiceCollection : TypeCollection, IServiceCollection
    {
        /// <summary>
        /// 어셈블리 내의 '타입' 형식
        /// </summary>
        /// <typeparam name="TType"></typeparam>
        /// <returns></returns>
        public static IServiceCollection FromAssemblyContaining<TType>()
        {
            return FromAssembly(typeof(TType).Assembly);
        }

        /// <summary>
        /// 어셈블리 내의 '타입' 형식
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IServiceCollection FromAssemblyContaining(Type type)
        {
            return FromAssembly(type.Assembly);
        }

        /// <summary>
        /// 지정된 어셈블리 내의 형식
        /// </summary>
        /// <param name="asm"></param>
        /// <returns></returns>
        public static IServiceCollection FromAssembly(Assembly asm)
        {
            return FromThese(asm.GetTypes());
        }

        /// <summary>
        /// these 타입
        /// </summary>
        /// <param name="types"></param>
        /// <returns></returns>
        public static IServiceCollection FromThese(params Type[] types)
        {
            return FromThese(types as IEnumerable<Type>);
        }

        /// <summary>
        /// these 타입
        /// </summary>
        /// <param name="types"></param>
        /// <returns></returns>
        public static IServiceCollection FromThese(IEnumerable<Type> types)
        {
            return new ServiceCollection() { actual = types.Where(x => x.IsClass && !x.IsAbstract) };
        }
    }
}
