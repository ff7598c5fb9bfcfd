// Stand-in for the Boo.Lang runtime that UnityScript-translated code calls: ICallable and the RuntimeServices helpers,
// behaving as that runtime does.
using System;

namespace Boo.Lang
{
	public interface ICallable
	{
		object Call(object[] args);
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) { return string.Concat(lhs, rhs); }

		/// <summary>Equality as the runtime tests it: references, then the objects' own Equals (so a destroyed engine object equals null), then numbers by value.</summary>
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (ReferenceEquals(lhs, rhs)) return true;
			if (lhs == null) return rhs.Equals(null);
			if (rhs == null) return lhs.Equals(null);
			if (lhs is IConvertible && rhs is IConvertible && !(lhs is string) && !(rhs is string))
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return lhs.Equals(rhs);
		}

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(toType)) return Convert.ChangeType(value, toType);
			throw new InvalidCastException("Cannot coerce " + value.GetType() + " to " + toType);
		}
	}
}
