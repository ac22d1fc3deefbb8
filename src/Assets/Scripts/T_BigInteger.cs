/*
 * Wraps System.Numerics.BigInteger in a struct so that game amounts cannot overflow. Int and long
 * convert to it implicitly, and every operator forwards to BigInteger and wraps the result again.
 */
using System.Numerics;

/// <summary>
/// 크기 제한이 없는 정수.
/// </summary>
public struct T_BigInteger
{
	/// <summary>
	/// An unset field or default(T_BigInteger) holds BigInteger's default, which is zero.
	/// </summary>
	private BigInteger value;

	private T_BigInteger(BigInteger _value)
	{
		value = _value;
	}

	// 변환 ---------------------------------------

	public static implicit operator T_BigInteger(int _value)
	{
		return new T_BigInteger(new BigInteger(_value));
	}

	public static implicit operator T_BigInteger(long _value)
	{
		return new T_BigInteger(new BigInteger(_value));
	}

	// 사칙연산 -------------------------------------

	public static T_BigInteger operator +(T_BigInteger _a, T_BigInteger _b)
	{
		return new T_BigInteger(_a.value + _b.value);
	}

	public static T_BigInteger operator +(T_BigInteger _a, int _b)
	{
		return new T_BigInteger(_a.value + _b);
	}

	public static T_BigInteger operator -(T_BigInteger _a, T_BigInteger _b)
	{
		return new T_BigInteger(_a.value - _b.value);
	}

	public static T_BigInteger operator *(T_BigInteger _a, T_BigInteger _b)
	{
		return new T_BigInteger(_a.value * _b.value);
	}

	public static T_BigInteger operator *(T_BigInteger _a, int _b)
	{
		return new T_BigInteger(_a.value * _b);
	}

	public static T_BigInteger operator /(T_BigInteger _a, T_BigInteger _b)
	{
		// Division truncates toward zero (7 / 2 = 3, -7 / 2 = -3), and BigInteger throws
		// DivideByZeroException for a zero divisor.
		return new T_BigInteger(_a.value / _b.value);
	}

	public static T_BigInteger operator /(T_BigInteger _a, int _b)
	{
		return new T_BigInteger(_a.value / _b);
	}

	public static T_BigInteger operator ++(T_BigInteger _a)
	{
		// This returns a new value; C# assigns it back to the variable for x++ and ++x.
		return new T_BigInteger(_a.value + BigInteger.One);
	}

	// 비교 -----------------------------------------

	public static bool operator ==(T_BigInteger _a, T_BigInteger _b)
	{
		return _a.value == _b.value;
	}

	public static bool operator !=(T_BigInteger _a, T_BigInteger _b)
	{
		return _a.value != _b.value;
	}

	public static bool operator <(T_BigInteger _a, T_BigInteger _b)
	{
		return _a.value < _b.value;
	}

	public static bool operator >(T_BigInteger _a, T_BigInteger _b)
	{
		return _a.value > _b.value;
	}

	public static bool operator <=(T_BigInteger _a, T_BigInteger _b)
	{
		return _a.value <= _b.value;
	}

	public static bool operator >=(T_BigInteger _a, T_BigInteger _b)
	{
		return _a.value >= _b.value;
	}

	/// <summary>
	/// Only ==, !=, &lt; and &gt; have int overloads. An expression such as x &lt;= 5 still
	/// compiles, because the 5 goes through the implicit int conversion to the T_BigInteger
	/// overload.
	/// </summary>
	public static bool operator ==(T_BigInteger _a, int _b)
	{
		return _a.value == _b;
	}

	public static bool operator !=(T_BigInteger _a, int _b)
	{
		return _a.value != _b;
	}

	public static bool operator <(T_BigInteger _a, int _b)
	{
		return _a.value < _b;
	}

	public static bool operator >(T_BigInteger _a, int _b)
	{
		return _a.value > _b;
	}

	/// <summary>
	/// Only a boxed T_BigInteger can compare equal, so Equals((object)5) is false even when the
	/// value is 5.
	/// </summary>
	public override bool Equals(object _obj)
	{
		if (_obj is T_BigInteger)
		{
			return value.Equals(((T_BigInteger)_obj).value);
		}
		return false;
	}

	public override int GetHashCode()
	{
		return value.GetHashCode();
	}

	public override string ToString()
	{
		// With the invariant culture the text is plain digits with a leading minus sign, whatever
		// the device's locale.
		return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}
}
