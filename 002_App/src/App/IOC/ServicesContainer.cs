/*
 * Maps service types to implementation classes and builds them on request, with helper collections
 * for choosing which classes to register. ServiceCollection and the extension methods wrap lazy
 * LINQ queries that filter types by being a concrete class, by assignability or by exclusion, and
 * the result can be passed to injects. getInstance looks up the requested type and builds the
 * class through a public constructor, resolving each parameter by the same lookup. It keeps the
 * built object so later requests get the same one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace App.IOC
{
	public static class IServiceCollectionExtensions
	{
		/// <summary>
		/// Each filter wraps a deferred query over the source, so nothing is evaluated until the
		/// result is enumerated, for example by injects.
		/// </summary>
		public static IServiceCollection except( this IServiceCollection @this, IEnumerable<Type> except ) => new ServiceCollection { actual = @this.Except( except ) };
		public static IServiceCollection except( this IServiceCollection @this, params Type[] except ) => @this.except( (IEnumerable<Type>)except );
		public static IServiceCollection notImplementing<TService>( this IServiceCollection @this ) => @this.notImplementing( typeof( TService ) );
		public static IServiceCollection notImplementing( this IServiceCollection @this, Type tService ) => new ServiceCollection { actual = @this.Where( s => !tService.IsAssignableFrom( s ) ) };
		public static IServiceCollection implementing<TService>( this IServiceCollection @this ) => @this.implementing( typeof( TService ) );
		public static IServiceCollection implementing( this IServiceCollection @this, Type tService ) => new ServiceCollection { actual = @this.Where( s => tService.IsAssignableFrom( s ) ) };
	}

	class ServiceCollection : TypeCollection, IServiceCollection
	{
		public static IServiceCollection FromAssemblyContaining<TType>() => FromAssembly( typeof( TType ).Assembly );
		public static IServiceCollection FromAssemblyContaining( Type type ) => FromAssembly( type.Assembly );
		public static IServiceCollection FromAssembly( Assembly asm ) => FromThese( asm.GetTypes() );
		public static IServiceCollection FromThese( params Type[] types ) => FromThese( types as IEnumerable<Type> );
		public static IServiceCollection FromThese( IEnumerable<Type> types ) => new ServiceCollection { actual = types.Where( x => x.IsClass && !x.IsAbstract ) };
	}

	class TypeCollection : ITypeCollection
	{
		internal IEnumerable<Type> actual
		{
			get; set;
		}

		public IEnumerator<Type> GetEnumerator() => actual.GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => actual.GetEnumerator();
	}

	public class ServicesContainer : IServicesRegistrar, ITypeRegistrar, IServicesContainer
	{
		#region Add
		public ITypeRegistrar injects( params Type[] dependencies ) => injects( dependencies as IEnumerable<Type> );
		/// <summary>
		/// Each class is registered under every interface it implements, inherited ones included,
		/// but not under its own type. A later class with the same interface replaces the earlier
		/// one.
		/// </summary>
		public ITypeRegistrar injects( IEnumerable<Type> dependencies )
		{
			foreach( var dependency in dependencies )
				inject( dependency, dependency.GetInterfaces() );

			return this;
		}

		public ITypeRegistrar inject( Type dependency, params Type[] interfaces ) => inject( dependency, interfaces as IEnumerable<Type> );
		public ITypeRegistrar inject( Type dependency, IEnumerable<Type> interfaces )
		{
			// Each interface gets its own descriptor, so a class registered under two interfaces
			// is built once per interface and not shared.
			foreach( var it in interfaces )
				_services[getRegistrableType( it )] =
				new ServiceDescriptor
				{
					serviceType = dependency
				};

			return this;
		}

		/// <summary>
		/// An interface such as IRepo&lt;T&gt; taken from class Repo&lt;T&gt; still has open
		/// parameters, so it is stored under IRepo&lt;&gt;. A closed one such as IRepo&lt;int&gt;
		/// is stored as it is.
		/// </summary>
		private static Type getRegistrableType( Type type ) => type.IsGenericType && type.ContainsGenericParameters ? type.GetGenericTypeDefinition() : type;
		#endregion


		#region Get
		public TService getInstance<TService>() => (TService)getInstance( typeof( TService ) );
		public object getInstance( Type serviceType ) => _getInstance( serviceType );

		private readonly IDictionary<Type, ServiceDescriptor> _services = new Dictionary<Type, ServiceDescriptor>();

		private object _getInstance( Type serviceType )
		{
			if( _services.ContainsKey( serviceType ) )
				return getInstance( _services[serviceType] );

			// Only a generic type has a definition to look for; anything else fails with the message below.
			var genericDefinition = serviceType.IsGenericType ? serviceType.GetGenericTypeDefinition() : null;
			// For example, with Repo<T> registered under IRepo<>, a request for IRepo<int> finds
			// the definition and builds Repo<int>. It then caches that under IRepo<int>, so the
			// next request hits the first lookup.
			if( genericDefinition != null && _services.ContainsKey( genericDefinition ) )
				return getGenericInstance( serviceType, _services[genericDefinition].serviceType );

			throw new Exception( $"{serviceType} 서비스 등록 실패." );
		}

		/// <summary>
		/// The built object is stored in the descriptor on first request, so each registration
		/// yields one shared instance.
		/// </summary>
		private object getInstance( ServiceDescriptor serviceDescriptor ) => serviceDescriptor.instance ?? ( serviceDescriptor.instance = createInstance( serviceDescriptor.serviceType ) );
		private object getGenericInstance( Type serviceType, Type genericDefinition )
		{
			var arguments = serviceType.GetGenericArguments();
			var genericServiceType = genericDefinition.MakeGenericType( arguments );
			var instance = createInstance( genericServiceType );
			_services[serviceType] =
			new ServiceDescriptor
			{
				serviceType = genericServiceType,
				instance = instance
			};

			return instance;
		}

		//주입 받는 생성자
		private object createInstance( Type serviceType )
		{
			// Takes the first public constructor reflection returns; a class with no public
			// constructor fails here. Each parameter type must itself be resolvable, or the lookup
			// throws.
			var ctr = serviceType.GetConstructors().First();
			var injecteParameters = ctr.GetParameters().Select( p => getInstance( p.ParameterType ) )
															.ToArray();

			return ctr.Invoke( injecteParameters );
		}
		#endregion

	}

	class ServiceDescriptor
	{
		public Type serviceType { get; set; }
		public object instance { get; set; }
	}
}
