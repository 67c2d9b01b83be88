/*
 * Declares the Initialize, Start and Stop lifecycle of a disposable manager, where Start takes a
 * ManagerMode. It also declares a step validator and two parameterless delegates.
 */
using BELTARIA.Agent.Common.Entities;
using System;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
	delegate void EndTimeLimit();
	delegate void StartTimeLimit();

	interface IManager : IDisposable
	{
		bool Start(ManagerMode mode);
		bool Stop();
		bool Initialize();
	}

	interface IStepValidator
	{
		bool Validate(StepEntity step);
	}
}
