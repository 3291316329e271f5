using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace System.Runtime.CompilerServices
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class TupleElementNamesAttribute : Attribute
	{
		private readonly string[] transformNames;
		
		public TupleElementNamesAttribute(string[] transformNames)
		{
			if (transformNames == null)
			{
				throw new ArgumentNullException(ResourceText.Decoder.GetString(unchecked(-138340125 + -30720479) ^ -169052472));
			}
			this.transformNames = transformNames;
		}

		public IList<string> TransformNames
		{
			get
			{
				return transformNames;
			}
		}
	}
}
namespace App.Attributes.Member
{
	[ExcludeFromCodeCoverage]
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
	[DebuggerNonUserCode]
	internal sealed class MemberMarkerAttribute : Attribute
	{
		
	}
}
namespace App.Attributes.Value
{
	[ExcludeFromCodeCoverage]
	[DebuggerNonUserCode]
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
	internal sealed class ValueMarkerAttribute : Attribute
	{
		
	}
}
namespace App.Attributes.Method
{
	[ExcludeFromCodeCoverage]
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
	[DebuggerNonUserCode]
	internal sealed class MethodMarkerAttribute : Attribute
	{
	}
}
namespace App.Attributes.Flag
{
	[ExcludeFromCodeCoverage]
	[DebuggerNonUserCode]
	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
	internal sealed class FlagParameterAttribute : Attribute
	{
		private readonly bool flag;
		public bool Flag
		{
			get
			{
				return flag;
			}
		}
		
		public FlagParameterAttribute(bool flag)
		{
			this.flag = flag;
		}
	}
}
namespace App.Attributes.Return
{
	[DebuggerNonUserCode]
	[ExcludeFromCodeCoverage]
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
	internal sealed class ReturnMarkerAttribute : Attribute
	{
	}
}
namespace App.Attributes.Option
{
	[DebuggerNonUserCode]
	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
	[ExcludeFromCodeCoverage]
	internal sealed class OptionParameterAttribute : Attribute
	{
		private readonly bool option;
		public bool Option
		{
			get
			{
				return option;
			}
		}
		
		public OptionParameterAttribute(bool option)
		{
			this.option = option;
		}
	}
}
namespace App.Attributes.NameList
{
	[ExcludeFromCodeCoverage]
	[DebuggerNonUserCode]
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = true, Inherited = false)]
	internal sealed class NameListAttribute : Attribute
	{
		private readonly string[] names;
		public string[] Names
		{
			get
			{
				return names;
			}
		}
		
		public NameListAttribute(string name)
		{
			names = new string[]
			{
				name
			};
		}

		public NameListAttribute(params string[] members)
		{
			names = members;
		}
	}
}
namespace App.Attributes.Condition
{
	[ExcludeFromCodeCoverage]
	[DebuggerNonUserCode]
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = true, Inherited = false)]
	internal sealed class ConditionalNameAttribute : Attribute
	{
		private readonly bool isNegated;
		private readonly string[] names;
		public bool IsNegated
		{
			get
			{
				return isNegated;
			}
		}
		public string[] Names
		{
			get
			{
				return names;
			}
		}
		
		public ConditionalNameAttribute(bool isNegated, string name)
		{
			this.isNegated = isNegated;
			names = new string[]
			{
				name
			};
		}

		public ConditionalNameAttribute(bool isNegated, params string[] members)
		{
			this.isNegated = isNegated;
			names = members;
		}
	}
}
namespace App.Attributes.MemberReturn
{
	[DebuggerNonUserCode]
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
	[ExcludeFromCodeCoverage]
	internal sealed class MemberReturnMarkerAttribute : Attribute
	{
	}
}
namespace App.Attributes.Label
{
	[DebuggerNonUserCode]
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, AllowMultiple = true, Inherited = false)]
	[ExcludeFromCodeCoverage]
	internal sealed class LabelAttribute : Attribute
	{
		private readonly string label;
		public string Label
		{
			get
			{
				return label;
			}
		}
		
		public LabelAttribute(string label)
		{
			this.label = label;
		}
	}
}
namespace App.Attributes.Switch
{
	[DebuggerNonUserCode]
	[ExcludeFromCodeCoverage]
	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
	internal sealed class SwitchParameterAttribute : Attribute
	{
		private readonly bool switchValue;
		public bool Switch
		{
			get
			{
				return switchValue;
			}
		}
		
		public SwitchParameterAttribute(bool switchValue)
		{
			this.switchValue = switchValue;
		}
	}
}
namespace App.Data.Changes
{
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[DebuggerNonUserCode]
	[GeneratedCode("PropertyChanged.Fody", "4.1.0.0")]
	internal static class PropertyChangedArgsCache
	{
		internal static readonly PropertyChangedEventArgs PropertyChangedArgs = new PropertyChangedEventArgs(ResourceText.Decoder.GetString(804290065 ^ -1246319761 ^ -1706625902));
	}
}
