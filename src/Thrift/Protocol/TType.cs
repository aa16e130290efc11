/*
 * Thrift field type codes. The gaps at 5, 7 and 9 follow Thrift's standard numbering.
 */
using System;
using System.Collections.Generic;

using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace Thrift.Protocol {
	public enum TType : byte
	{
		Stop   = 0,
		Void   = 1,
		Bool   = 2,
		Byte   = 3,
		Double = 4,
		I16    = 6,
		I32    = 8,
		I64    = 10,
		String = 11,
		Struct = 12,
		Map    = 13,
		Set    = 14,
		List   = 15
	}
}
