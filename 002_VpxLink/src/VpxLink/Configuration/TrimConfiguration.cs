/*
 * Holds one trim setup's values as plain read/write properties with no checks or logic. The empty
 * constructor sets nothing, so a new instance has default TrimType, Enabled and ReversePolarity
 * false, and all five numbers zero.
 */
using System;

namespace VpxLink.Configuration
{
	public class TrimConfiguration
	{
		public TrimConfiguration () 
		{
		}

		public TrimType Type { get { return _type; } set { _type = value; } }
		private TrimType _type;
		public bool Enabled { get { return _enabled; } set { _enabled = value; } }
		private bool _enabled;
		public bool ReversePolarity { get { return _reversePolarity; } set { _reversePolarity = value; } }
		private bool _reversePolarity;
		/// <summary>
		/// Nothing here keeps UpEndpoint, DownEndpoint and NeutralPoint in any order or range, so
		/// callers must check them.
		/// </summary>
		public int UpEndpoint { get { return _upEndpoint; } set { _upEndpoint = value; } }
		private int _upEndpoint;
		public int DownEndpoint { get { return _downEndpoint; } set { _downEndpoint = value; } }
		private int _downEndpoint;
		public int NeutralPoint { get { return _neutralPoint; } set { _neutralPoint = value; } }
		private int _neutralPoint;
		public int Power { get { return _power; } set { _power = value; } }
		private int _power;
		public int Speed { get { return _speed; } set { _speed = value; } }
		private int _speed;
	}
}
