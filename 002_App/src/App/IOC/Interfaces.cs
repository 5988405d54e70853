/*
 * Declares the container's contracts: type collections the filters and registration take, instance
 * lookup by type, and registration calls that return the registrar so they can be chained.
 */
using System;
using System.Collections.Generic;

namespace App.IOC
{
	/// <summary>
	/// 타입 모음
	/// </summary>
	public interface ITypeCollection : IEnumerable<Type>
	{
	}

	/// <summary>
	/// 서비스 컬렉션 인터페이스
	/// </summary>
	public interface IServiceCollection : ITypeCollection
	{
	}

	public interface IServicesContainer
	{
		TService getInstance<TService>();
		object getInstance(Type serviceType);
	}

	/// <summary>
	/// Has no members.
	/// </summary>
	public interface IServicesRegistrar
	{
	}

	public interface ITypeRegistrar
	{
		ITypeRegistrar injects(IEnumerable<Type> dependencies);
		ITypeRegistrar injects(params Type[] dependencies);
		ITypeRegistrar inject(Type dependency, params Type[] interfaces);
		ITypeRegistrar inject(Type dependency, IEnumerable<Type> interfaces);
    }
}
