using System;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// A fraction Num/Den, used for frame rates, frame durations and pixel aspect ratios. Two
	/// values are equal when both fields are equal, so fractions are kept reduced.
	/// </summary>
	public struct Rational
	{
		/// <summary>
		/// The NTSC frame rate 30000/1001 (29.97 fps).
		/// </summary>
		public static readonly Rational RateNtsc2997 = new Rational( 30000, 1001 );

		private readonly long mNum;
		private readonly long mDen;

		public Rational( long num, long den )
		{
			mNum = num;
			mDen = den;
		}

		public long Num
		{
			get { return mNum; }
		}

		public long Den
		{
			get { return mDen; }
		}

		/// <summary>
		/// Num/Den; 0 when Den is 0.
		/// </summary>
		public decimal Rate
		{
			get { return ( mDen == 0 ) ? 0m : (decimal)mNum / mDen; }
		}

		public double RateDouble
		{
			get { return ( mDen == 0 ) ? 0.0 : (double)mNum / mDen; }
		}

		/// <summary>
		/// Den/Num, the inverse rate; 0 when Num is 0.
		/// </summary>
		public decimal IRate
		{
			get { return ( mNum == 0 ) ? 0m : (decimal)mDen / mNum; }
		}

		public double IRateDouble
		{
			get { return ( mNum == 0 ) ? 0.0 : (double)mDen / mNum; }
		}

		/// <summary>
		/// Den/Num as a fraction: the frame duration of a frame rate and back.
		/// </summary>
		public Rational Reciprocal
		{
			get { return new Rational( mDen, mNum ); }
		}

		public static bool operator ==( Rational a, Rational b )
		{
			return a.mNum == b.mNum && a.mDen == b.mDen;
		}

		public static bool operator !=( Rational a, Rational b )
		{
			return !( a == b );
		}

		public override bool Equals( object obj )
		{
			return ( obj is Rational ) && this == (Rational)obj;
		}

		public override int GetHashCode()
		{
			return mNum.GetHashCode() ^ ( mDen.GetHashCode() * 31 );
		}
	}
}
