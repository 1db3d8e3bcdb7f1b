// Working replacement for the UnityScript/Boo runtime library (not Unity's code): Boo's late-bound operations by reflection.
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// Properties and fields, public or not, the most derived first ("length" falls back to "Length").
		private static MemberInfo FindMember(object target, string name)
		{
			if (target == null)
			{
				throw new NullReferenceException("member '" + name + "' of null");
			}
			for (int pass = 0; pass < 2; pass++)
			{
				for (Type t = target.GetType(); t != null; t = t.BaseType)
				{
					foreach (PropertyInfo p in t.GetProperties(Declared))
					{
						if (p.Name == name && p.GetIndexParameters().Length == 0)
						{
							return p;
						}
					}
					FieldInfo f = t.GetField(name, Declared);
					if (f != null)
					{
						return f;
					}
				}
				if (name != "length")
				{
					break;
				}
				name = "Length";
			}
			throw new MissingMemberException(target.GetType().FullName, name);
		}

		public static object GetProperty(object target, string name)
		{
			MemberInfo m = FindMember(target, name);
			PropertyInfo p = m as PropertyInfo;
			return p != null ? p.GetValue(target) : ((FieldInfo)m).GetValue(target);
		}

		// On a boxed struct this changes the box itself.
		public static object SetProperty(object target, string name, object value)
		{
			MemberInfo m = FindMember(target, name);
			PropertyInfo p = m as PropertyInfo;
			if (p != null)
			{
				p.SetValue(target, Coerce(value, p.PropertyType));
			}
			else
			{
				FieldInfo f = (FieldInfo)m;
				f.SetValue(target, Coerce(value, f.FieldType));
			}
			return value;
		}

		public static object Invoke(object target, string name, object[] args)
		{
			if (target == null)
			{
				throw new NullReferenceException("method '" + name + "' of null");
			}
			return InvokeMethod(target.GetType(), target, name, args);
		}

		// Static methods of type when target is null, else instance methods of target.
		internal static object InvokeMethod(Type type, object target, string name, object[] args)
		{
			BindingFlags flags = (target == null ? BindingFlags.Static : BindingFlags.Instance) | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
			List<MethodInfo> candidates = new List<MethodInfo>();
			foreach (MethodInfo m in type.GetMethods(flags))
			{
				if (m.Name == name && !m.IsGenericMethodDefinition)
				{
					candidates.Add(m);
				}
			}
			MethodInfo method = FindBest(candidates, args);
			if (method == null)
			{
				throw new MissingMethodException(type.FullName, name);
			}
			return Call(method, target, args);
		}

		private static object Call(MethodInfo method, object target, object[] args)
		{
			try
			{
				return method.Invoke(target, Convert(method.GetParameters(), args));
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		// How well an argument fits a parameter: 3 exact, 2 assignable, 1 numeric conversion, -1 not at all.
		private static int Fit(object value, Type type)
		{
			if (value == null)
			{
				return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? -1 : 1;
			}
			if (value.GetType() == type)
			{
				return 3;
			}
			if (type.IsInstanceOfType(value))
			{
				return 2;
			}
			return IsNumber(value) && IsNumberType(type) ? 1 : -1;
		}

		private static MethodInfo FindBest(IEnumerable<MethodInfo> candidates, object[] args)
		{
			MethodInfo best = null;
			int bestScore = -1;
			foreach (MethodInfo m in candidates)
			{
				int score = Score(m.GetParameters(), args);
				if (score > bestScore)
				{
					best = m;
					bestScore = score;
				}
			}
			return best;
		}

		private static int Score(ParameterInfo[] parameters, object[] args)
		{
			if (parameters.Length != args.Length)
			{
				return -1;
			}
			int score = 0;
			for (int i = 0; i < args.Length; i++)
			{
				int fit = Fit(args[i], parameters[i].ParameterType);
				if (fit < 0)
				{
					return -1;
				}
				score += fit;
			}
			return score;
		}

		private static object[] Convert(ParameterInfo[] parameters, object[] args)
		{
			object[] result = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
			{
				result[i] = Coerce(args[i], parameters[i].ParameterType);
			}
			return result;
		}

		// The indexer: name "" is the target's own (array element, Array, list, string char), else member name's.
		public static object GetSlice(object target, string name, object[] args)
		{
			object t = string.IsNullOrEmpty(name) ? target : GetProperty(target, name);
			System.Array array = t as System.Array;
			if (array != null && args.Length == 1)
			{
				return array.GetValue(NormalizeArrayIndex(array, UnboxInt32(args[0])));
			}
			if (t == null)
			{
				throw new NullReferenceException("index of null");
			}
			PropertyInfo best = null;
			int bestScore = -1;
			foreach (PropertyInfo p in t.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
			{
				int score = p.GetIndexParameters().Length == 0 ? -1 : Score(p.GetIndexParameters(), args);
				if (score > bestScore)
				{
					best = p;
					bestScore = score;
				}
			}
			if (best == null)
			{
				throw new MissingMemberException(t.GetType().FullName, "indexer");
			}
			return best.GetValue(t, Convert(best.GetIndexParameters(), args));
		}

		public static int NormalizeArrayIndex(System.Array target, int index)
		{
			return index < 0 ? index + target.Length : index;
		}

		private static bool IsNumberType(Type type)
		{
			TypeCode code = Type.GetTypeCode(type);
			return !type.IsEnum && code >= TypeCode.SByte && code <= TypeCode.Decimal;
		}

		private static bool IsNumber(object value)
		{
			return value != null && IsNumberType(value.GetType());
		}

		// C#'s promotion for a binary operator: double, float, long or int.
		private static Type Promote(object a, object b)
		{
			if (a is double || b is double || a is decimal || b is decimal)
			{
				return typeof(double);
			}
			if (a is float || b is float)
			{
				return typeof(float);
			}
			if (a is long || b is long || a is uint || b is uint || a is ulong || b is ulong)
			{
				return typeof(long);
			}
			return typeof(int);
		}

		private static object Arithmetic<T>(string op, T a, T b) where T : INumber<T>
		{
			switch (op)
			{
				case "op_Addition": return a + b;
				case "op_Subtraction": return a - b;
				case "op_Multiply": return a * b;
				case "op_Division": return a / b;
				case "op_Modulus": return a % b;
				case "op_LessThan": return a < b;
				case "op_GreaterThan": return a > b;
				case "op_LessThanOrEqual": return a <= b;
				case "op_GreaterThanOrEqual": return a >= b;
				case "op_Equality": return a == b;
				case "op_Inequality": return a != b;
			}
			return null;
		}

		private static object Numeric(string op, object a, object b)
		{
			Type type = Promote(a, b);
			if (type == typeof(int))
			{
				return Arithmetic(op, System.Convert.ToInt32(a), System.Convert.ToInt32(b));
			}
			if (type == typeof(long))
			{
				return Arithmetic(op, System.Convert.ToInt64(a), System.Convert.ToInt64(b));
			}
			if (type == typeof(float))
			{
				return Arithmetic(op, System.Convert.ToSingle(a), System.Convert.ToSingle(b));
			}
			return Arithmetic(op, System.Convert.ToDouble(a), System.Convert.ToDouble(b));
		}

		// A public static operator method named op on one of the operands' types.
		private static object InvokeOperator(string op, object[] args)
		{
			List<MethodInfo> candidates = new List<MethodInfo>();
			foreach (object arg in args)
			{
				if (arg != null)
				{
					foreach (MethodInfo m in arg.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static))
					{
						if (m.Name == op)
						{
							candidates.Add(m);
						}
					}
				}
			}
			MethodInfo method = FindBest(candidates, args);
			if (method == null)
			{
				throw new InvalidOperationException("no " + op + " for " + string.Join(", ", System.Array.ConvertAll(args, a => a == null ? "null" : a.GetType().Name)));
			}
			return Call(method, null, args);
		}

		public static object InvokeBinaryOperator(string op, object lhs, object rhs)
		{
			if (IsNumber(lhs) && IsNumber(rhs))
			{
				object result = Numeric(op, lhs, rhs);
				if (result != null)
				{
					return result;
				}
			}
			if (op == "op_Addition" && (lhs is string || rhs is string))
			{
				return string.Concat(lhs, rhs);
			}
			return InvokeOperator(op, new object[] { lhs, rhs });
		}

		public static object InvokeUnaryOperator(string op, object operand)
		{
			if (op == "op_UnaryNegation" && IsNumber(operand))
			{
				Type type = Promote(operand, 0);
				if (type == typeof(int))
				{
					return -System.Convert.ToInt32(operand);
				}
				if (type == typeof(long))
				{
					return -System.Convert.ToInt64(operand);
				}
				return type == typeof(float) ? (object)(-System.Convert.ToSingle(operand)) : -System.Convert.ToDouble(operand);
			}
			return InvokeOperator(op, new object[] { operand });
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null)
			{
				return rhs == null || rhs.Equals(null);
			}
			if (rhs == null)
			{
				return lhs.Equals(null);
			}
			if (IsNumber(lhs) && IsNumber(rhs))
			{
				return (bool)Numeric("op_Equality", lhs, rhs);
			}
			return lhs.Equals(rhs);
		}

		public static bool ToBool(object value)
		{
			if (value == null)
			{
				return false;
			}
			if (value is bool)
			{
				return (bool)value;
			}
			if (IsNumber(value))
			{
				return System.Convert.ToDouble(value) != 0;
			}
			string s = value as string;
			return s == null || s.Length > 0;
		}

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
			{
				return value;
			}
			if (toType == typeof(UnityScript.Lang.Array) && value is System.Array)
			{
				return (UnityScript.Lang.Array)(System.Array)value;
			}
			if (IsNumber(value) && IsNumberType(toType))
			{
				return ToNumber(value, toType);
			}
			if (toType == typeof(string))
			{
				return value.ToString();
			}
			return value;
		}

		// A number as type; a float or double becomes an integer by truncation, as a C# cast does.
		private static object ToNumber(object value, Type type)
		{
			if ((value is float || value is double) && type != typeof(float) && type != typeof(double) && type != typeof(decimal))
			{
				value = Math.Truncate(System.Convert.ToDouble(value));
			}
			return System.Convert.ChangeType(value, type);
		}

		public static int UnboxInt32(object value)
		{
			return (int)ToNumber(value, typeof(int));
		}

		public static float UnboxSingle(object value)
		{
			return (float)ToNumber(value, typeof(float));
		}

		public static bool UnboxBoolean(object value)
		{
			return System.Convert.ToBoolean(value);
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}
	}
}
