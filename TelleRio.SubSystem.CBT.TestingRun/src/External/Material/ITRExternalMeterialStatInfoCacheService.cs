/*
 * Declares a cache of TRExternalMeterialStatInfo entries grouped by a paper string and an
 * interaction string; entries are added one at a time and enumerated per pair.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.External.Material
{
	public interface ITRExternalMeterialStatInfoCacheService
	{
		void AddEMSI(String paper, String interaction, TRExternalMeterialStatInfo emsi);
		IEnumerable<TRExternalMeterialStatInfo> EnumEMSIs(String paper, String interaction);
	}
}
