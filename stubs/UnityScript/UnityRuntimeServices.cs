// Working replacement for the UnityScript/Boo runtime library (not Unity's code): UnityScript's late-bound helpers.
using System;
using System.Collections;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public abstract class ValueTypeChange
		{
			public readonly object Target;
			public readonly object Value;

			protected ValueTypeChange(object target, object value)
			{
				Target = target;
				Value = value;
			}

			public abstract void Propagate();
		}

		public class MemberValueTypeChange : ValueTypeChange
		{
			public readonly string Member;

			public MemberValueTypeChange(object target, string member, object value) : base(target, value)
			{
				Member = member;
			}

			public override void Propagate()
			{
				RuntimeServices.SetProperty(Target, Member, Value);
			}
		}

		// Writes each changed struct back to its holder, innermost first; a holder that is a
		// reference type keeps the change itself, so the chain stops there.
		public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
		{
			foreach (ValueTypeChange change in changes)
			{
				if (change.Value == null || !change.Value.GetType().IsValueType)
				{
					return;
				}
				change.Propagate();
				if (change.Target == null || !change.Target.GetType().IsValueType)
				{
					return;
				}
			}
		}

		// target is a Type for a static call, else the instance; scriptBaseType is not needed here.
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			Type type = target as Type;
			return type != null ? RuntimeServices.InvokeMethod(type, null, name, args) : RuntimeServices.Invoke(target, name, args);
		}

		public static Type GetTypeOf(object value)
		{
			return value == null ? null : value.GetType();
		}

		public static IEnumerator GetEnumerator(object value)
		{
			IEnumerable enumerable = value as IEnumerable;
			if (enumerable == null)
			{
				throw new InvalidCastException("not enumerable: " + (value == null ? "null" : value.GetType().Name));
			}
			return enumerable.GetEnumerator();
		}

		// The elements the scripts change through an enumerator are references, so nothing to write back.
		public static void Update(IEnumerator enumerator, object value)
		{
		}
	}
}
