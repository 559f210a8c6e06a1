using System;
using System.Drawing;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// The facts of a video stream. The duration lies on the frame-rate grid: N frames at Num/Den
	/// give (N·Den, Den, Num).
	/// </summary>
	public class VideoStreamInfo
	{
		public VideoStreamInfo( Size size, Rational pixelAspectRatio, Rational frameRate, bool variableRate,
		                        TimeCode duration, bool interlaced, bool topFieldFirst )
		{
			Size = size;
			PixelAspectRatio = pixelAspectRatio;
			FrameRate = frameRate;
			VariableRate = variableRate;
			Duration = duration;
			Interlaced = interlaced;
			TopFieldFirst = topFieldFirst;
		}

		public Size Size { get; private set; }
		public Rational PixelAspectRatio { get; private set; }
		public Rational FrameRate { get; private set; }
		public bool VariableRate { get; private set; }
		public TimeCode Duration { get; private set; }
		public bool Interlaced { get; private set; }
		public bool TopFieldFirst { get; private set; }
	}
}
