/*
 * Copies an ArrayList into a typed List, casting each element to T as it is enumerated.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public static class BR_CollectionsExtensions
{

	public static List<T> ToList<T>(this ArrayList arrayList)
	{
	    List<T> list = new List<T>(arrayList.Count);
	    foreach (T item in arrayList) {
	        list.Add(item);
	    }
	    return list;
	}
}
