/*
 * Wraps the Windows shell function StrCmpLogicalW as both a generic and a non-generic comparer, so
 * digit runs compare by numeric value and "page2" sorts before "page10".
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public sealed class NaturalStringComparer : IComparer<string>, IComparer
{
	[DllImport("shlwapi.dll", EntryPoint = "StrCmpLogicalW", CharSet = CharSet.Unicode, ExactSpelling = true)]
	public static extern int StrCmpLogicalW(string first, string second);

	public int Compare(object first, object second)
	{
		// ToString is called on both arguments, so a null argument throws NullReferenceException
		// before the native call.
		return NaturalStringComparer.StrCmpLogicalW(first.ToString(), second.ToString());
	}

	public int Compare(string first, string second)
	{
		return NaturalStringComparer.StrCmpLogicalW(first, second);
	}
}
