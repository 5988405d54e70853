using System;
using System.Collections.Generic;

namespace App.IOC
{
	public interface IServicesContainer
	{
		TService getInstance<TService>();
		object getInstance(Type serviceType);
	}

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
