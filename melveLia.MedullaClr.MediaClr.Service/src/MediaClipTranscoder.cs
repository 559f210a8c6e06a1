#region Using directives

using melveLia;

using System;
using System.Windows.Forms;

#endregion

namespace melveLia.MedullaClr.MediaClr.Service
{
    /// <summary>
    /// The <c>MediaClipTranscoder</c> transcodes one <c>MediaClip</c> into another.
    /// </summary>
    public class MediaClipTranscoder : IDisposable
    {
        /// <summary>
        /// Either clip may be null; the file name, duration and cut point getters check for null
        /// instead of throwing.
        /// </summary>
        public MediaClipTranscoder(MediaClip sourceClip, MediaClip targetClip)
        {
            this.SourceClip = sourceClip;
            this.TargetClip = targetClip;
        }

        /// <summary>
        /// Gets target <c>MediaClip</c>.
        /// </summary>
        public MediaClip TargetClip { get; protected set; }

        /// <summary>
        /// Gets source <c>MediaClip</c>,
        /// </summary>
        public MediaClip SourceClip { get; protected set; }

        /// <summary>
        /// Gets source file name <c>String</c>. 
        /// </summary>
        public String SourceFileName
        {
            get
            {
                // Returns null rather than throwing when no source clip is set.
                if (this.SourceClip != null)
                {
                    return this.SourceClip.FileName;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets target file name <c>String</c>. 
        /// </summary>
        public String TargetFileName
        {
            get
            {
                if (this.TargetClip != null)
                {
                    return this.TargetClip.FileName;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets transcoding duration in seconds.
        /// </summary>
        public float Duration
        {
            get
            {
                // With no target clip there is nothing to transcode, so the duration is zero.
                if (this.TargetClip == null)
                {
                    return 0f;
                }

                // When either cut point is disabled the clip has no measurable span, so a fixed
                // 100 is returned; this matches the 0 to 100 range a percentage-style progress bar
                // would use.
                if ((this.TargetClip.CutInTimeCode == TimeCode.Disabled) || (this.TargetClip.CutOutTimeCode == TimeCode.Disabled))
                {
                    return 100f;
                }

                // Duration is the cut-out time minus the cut-in time, so cut-in 12.5 and cut-out
                // 40.0 give 27.5 seconds; a cut-out before the cut-in yields a negative value.
                return (float)(this.TargetClip.CutOutTimeCode.Time - this.TargetClip.CutInTimeCode.Time);
            }
        }

        /// <summary>
        /// Gets transcoding cut-in <c>TimeCode</c> of the converted clip instance.
        /// </summary>
        public TimeCode CutInTimeCode
        {
            get
            {
                // Without a target clip, Disabled is returned, the same value used for an unset
                // cut point.
                if (this.TargetClip == null)
                {
                    return TimeCode.Disabled;
                }

                return this.TargetClip.CutInTimeCode;
            }
        }

        /// <summary>
        /// Gets transcoding cut-out <c>TimeCode</c> of the converted clip instance.
        /// </summary>
        public TimeCode CutOutTimeCode
        {
            get
            {
                if (this.TargetClip == null)
                {
                    return TimeCode.Disabled;
                }

                return this.TargetClip.CutOutTimeCode;
            }
        }

        /// <summary>
        /// Gets transcoding progress in seconds.
        /// </summary>
        public virtual float Progress
        {
            get
            {
                // The base class never reports progress; derived transcoders override this to
                // return seconds processed, against Duration.
                return 0f;
            }
        }

        /// <summary>
        /// Releases all resources associated with this <c>MediaClipTranscoder</c> instance.
        /// </summary>
        public virtual void Dispose()
        {
            // Dispose forwards to PrvDispose, so derived classes can release their objects by
            // overriding PrvDispose alone.
            this.PrvDispose();
        }

        /// <summary>
        /// Releases all objects associated with this <c>MediaClipTranscoder</c> instance.
        /// </summary>
        /// <remarks>Should be overwritten by derived <c>MediaClipTranscoder</c> classes.</remarks>
        public virtual void PrvDispose()
        {
            // Overwrite...
        }

        /// <summary>
        /// Begins transcoding <see cref="MediaClipTranscoder"/> instance.
        /// </summary>
        public virtual void Begin()
        {
            // Overwrite...
        }

        /// <summary>
        /// Finishes  transcoding <see cref="MediaClipTranscoder"/> instance.
        /// </summary>
        public virtual void Finish()
        {
            // Overwrite...
        }

        /// <summary>
        /// Aborts  transcoding <see cref="MediaClipTranscoder"/> instance.
        /// </summary>
        public virtual void Abort()
        {
            // Overwrite...
        }

        /// <summary>
        /// Advances <see cref="MediaClipTranscoder"/> instance to the next frame.
        /// </summary>
        /// <returns>The <c>Boolean</c> value <c>true</c> is returned if the <c>MediaClipTranscoder</c> could advance to the next frame; otherwise; <c>false</c>.</returns>
        public virtual Boolean NextFrame()
        {
            // The base class has no frames, so a loop calling NextFrame ends at once unless a
            // derived class overrides it.
            return false;
        }
    }

    /// <summary>
    /// The <c>MediaClipTranscoderExtraAction</c> provides an interface to control a transcode agent, for example render agent.
    /// </summary>
    public class MediaClipTranscoderExtraAction : IDisposable
    {
        #region Functions

        public MediaClipTranscoderExtraAction(MediaClip sourceClip, MediaClip targetClip)
        {
            this.SourceClip = sourceClip;
            this.TargetClip = targetClip;
        }

        /// <summary>
        /// Gets target <c>MediaClip</c>.
        /// </summary>
        public MediaClip TargetClip { get; protected set; }

        /// <summary>
        /// Gets source <c>MediaClip</c>,
        /// </summary>
        public MediaClip SourceClip { get; protected set; }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the <c>MediaClipTranscoderExtraAction</c> information text.
        /// </summary>
        public virtual String Text
        {
            get
            {
                // The base action reports an empty information text.
                return "";
            }
        }

        /// <summary>
        /// Gets <c>MediaClipTranscoderExtraAction</c> duration in seconds.
        /// </summary>
        public virtual float Duration
        {
            get
            {
                // No target clip gives a zero duration.
                if (this.TargetClip == null)
                {
                    return 0f;
                }

                // Same rule as the transcoder: a disabled cut point gives a fixed 100 instead of a
                // real span.
                if ((this.TargetClip.CutInTimeCode == TimeCode.Disabled) || (this.TargetClip.CutOutTimeCode == TimeCode.Disabled))
                {
                    return 100f;
                }

                // Worked example: cut-in 3.0 and cut-out 8.0 give 5.0 seconds.
                return (float)(this.TargetClip.CutOutTimeCode.Time - this.TargetClip.CutInTimeCode.Time);
            }
        }

        /// <summary>
        /// Gets <c>MediaClipTranscoderExtraAction</c> progress in seconds.
        /// </summary>
        public virtual float Progress
        {
            get
            {
                // The base action never reports progress; derived agents override this.
                return 0f;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Releases all resources associated with this <c>MediaClipTranscoderExtraAction</c> instance.
        /// </summary>
        public virtual void Dispose()
        {
            // Overwrite...
        }

        /// <summary>
        /// Begins <c>MediaClipTranscoderExtraAction</c> instance.
        /// </summary>
        public virtual void Begin()
        {
            // Overwrite...
        }

        /// <summary>
        /// Finishes  <c>MediaClipTranscoderExtraAction</c> instance.
        /// </summary>
        public virtual void Finish()
        {
            // Overwrite...
        }

        /// <summary>
        /// Aborts  <c>MediaClipTranscoderExtraAction</c> instance.
        /// </summary>
        public virtual void Abort()
        {
            // Overwrite...
        }

        /// <summary>
        /// Advances <c>MediaClipTranscoderExtraAction</c> instance to the next chunk.
        /// </summary>
        /// <returns>The <c>Boolean</c> value <c>true</c> is returned if the <c>MediaClipTranscoderExtraAction</c> could advance to the next chunk; otherwise; <c>false</c>.</returns>
        public virtual Boolean MoveNext()
        {
            // The base action has no chunks, so a loop driven by MoveNext stops on the first call.
            return false;
        }

        #endregion
    }
}
