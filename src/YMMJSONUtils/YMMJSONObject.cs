/*
 * Declares enums naming JSON value kinds and float precision, explicitly numbered.
 */
using System;

namespace YMMJSONUtils
{
	/***
		GENERIC
	***/
	public enum JObjectKind      { Object=0, Array=1, String=2, Number=3, Boolean=4, Null=5 };
	public enum FloatSize        { Double=0, Single=1 };
}
