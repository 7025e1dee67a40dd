/*
 * Selects one experiment variant's purchase packages, ordered by button index.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ConstantsEx
{
	public static List<PurchasePackage> GetPackagesWithExperimentVariant (this List<PurchasePackage> allPackages, int variant) 
	{
		// FindAll builds a new list, so the sort never reorders the caller's list.
		List<PurchasePackage> packages = allPackages.FindAll (p => p.ExperimentVariant == variant);
		packages.Sort ((a, b) => a.ButtonIndex.CompareTo(b.ButtonIndex));
		return packages;
	}
}
