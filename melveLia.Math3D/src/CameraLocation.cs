/*
 * Holds a camera's position and three axis angles as separately settable values. When a value
 * actually changes, it raises its own change event and then a shared PropertyChanged. The events
 * live in private delegate fields behind explicit add and remove accessors, so the On methods can
 * invoke them directly. GetMatrix reads the current values and builds the camera matrix from them,
 * optionally multiplied by an extra matrix. Listeners can therefore rebuild the matrix whenever an
 * event fires.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace melveLia.Math3D {
	/// <summary>
	/// Location and orientation of a camera.
	/// </summary>
	public class CameraLocation {
		/// <summary>
		/// Each specific event has its own field; PropertyChanged is raised after any of them.
		/// </summary>
		private EventHandler mXAxisAngleChanged;
		private EventHandler mYAxisAngleChanged;
		private EventHandler mZAxisAngleChanged;
		private EventHandler mXLocationChanged;
		private EventHandler mYLocationChanged;
		private EventHandler mZLocationChanged;
		private EventHandler mPropertyChanged;
		private float mXAxisAngle = 0;
		private float mYAxisAngle = 0;
		private float mZAxisAngle = 0;
		private float mXLocation = 0;
		private float mYLocation = 0;
		private float mZLocation = 0;
		/// <summary>
		/// Null means GetMatrix uses the angles and location alone.
		/// </summary>
		private Matrix4 mAlternativeMatrix = null;
		#region Event Publisher
		/// <summary>
		/// FireRaising an event.
		/// </summary>
		/// <param name="e">The informations of the event.</param>
		public virtual void OnPropertyChanged(EventArgs e) {
			// With no listener attached nothing is raised.
			if( this.mPropertyChanged != null )
				mPropertyChanged(this, e);
		}
		/// <summary>
		/// FireRaising an event.
		/// </summary>
		/// <param name="e">The informations of the event.</param>
		public virtual void OnXAxisAngleChanged(EventArgs e) {
			// The specific event fires before PropertyChanged, and both carry the same arguments.
			// An override that skips the base call also loses PropertyChanged.
			if( mXAxisAngleChanged != null )
				mXAxisAngleChanged(this, e);
			this.OnPropertyChanged(e);
		}
		/// <summary>
		/// FireRaising an event.
		/// </summary>
		/// <param name="e">The informations of the event.</param>
		public virtual void OnYAxisAngleChanged(EventArgs e) {
			if( mYAxisAngleChanged != null )
				mYAxisAngleChanged(this, e);
			this.OnPropertyChanged(e);
		}

		/// <summary>
		/// FireRaising an event.
		/// </summary>
		/// <param name="e">The informations of the event.</param>
		public virtual void OnZAxisAngleChanged(EventArgs e) {
			if( mZAxisAngleChanged != null )
				mZAxisAngleChanged(this, e);
			this.OnPropertyChanged(e);
		}

		/// <summary>
		/// FireRaising an event.
		/// </summary>
		/// <param name="e">The informations of the event.</param>
		public virtual void OnXLocationChanged(EventArgs e) {
			if( mXLocationChanged != null )
				mXLocationChanged(this, e);
			this.OnPropertyChanged(e);
		}
		/// <summary>
		/// FireRaising an event.
		/// </summary>
		/// <param name="e">The informations of the event.</param>
		public virtual void OnYLocationChanged(EventArgs e) {
			if( mYLocationChanged != null )
				mYLocationChanged(this, e);
			this.OnPropertyChanged(e);
		}
		/// <summary>
		/// FireRaising an event.
		/// </summary>
		/// <param name="e">The informations of the event.</param>
		public virtual void OnZLocationChanged(EventArgs e) {
			if( mZLocationChanged != null )
				mZLocationChanged(this, e);
			this.OnPropertyChanged(e);
		}
		/// <summary>
		/// This event will be raised if the XAxisAngle value is changed.
		/// </summary>
		public event EventHandler XAxisAngleChanged {
			add { mXAxisAngleChanged += value; }
			remove { mXAxisAngleChanged -= value; }
		}

		/// <summary>
		/// This event will be raised if the YAxisAngle value is changed.
		/// </summary>
		public event EventHandler YAxisAngleChanged {
			add { mYAxisAngleChanged += value; }
			remove { mYAxisAngleChanged -= value; }
		}

		/// <summary>
		/// This event will be raised if the ZAxisAngle value is changed.
		/// </summary>
		public event EventHandler ZAxisAngleChanged {
			add { mZAxisAngleChanged += value; }
			remove { mZAxisAngleChanged -= value; }
		}

		/// <summary>
		/// This event will be raised if the XLocation value is changed.
		/// </summary>
		public event EventHandler XLocationChanged {
			add { mXLocationChanged += value; }
			remove { mXLocationChanged -= value; }
		}

		/// <summary>
		/// This event will be raised if the YLocation value is changed.
		/// </summary>
		public event EventHandler YLocationChanged {
			add { mYLocationChanged += value; }
			remove { mYLocationChanged -= value; }
		}

		/// <summary>
		/// This event will be raised if the ZLocation value is changed.
		/// </summary>
		public event EventHandler ZLocationChanged {
			add { mZLocationChanged += value; }
			remove { mZLocationChanged -= value; }
		}
		public event EventHandler PropertyChanged {
			add { this.mPropertyChanged += value; }
			remove { this.mPropertyChanged -= value; }
		}

		#endregion

		/// <summary>
		/// Gets or Sets the radius value of the X axis
		/// </summary>
		[DefaultValue(typeof(float), "0")]
		[Category("Angle")]
		[Browsable(true)]
		public float XAxisAngle {
			[DebuggerStepThrough]
			get { return this.mXAxisAngle; }
			set {
				// Events fire only on a real change, so assigning the current value raises
				// nothing. NaN never compares equal, so assigning NaN raises the events every
				// time.
				if( this.mXAxisAngle != value ) {
					this.mXAxisAngle = value;
					this.OnXAxisAngleChanged(EventArgs.Empty);
				}
			}
		}
		/// <summary>
		/// Gets or Sets the radius value of the Y axis
		/// </summary>
		[DefaultValue(typeof(float), "0")]
		[Category("Angle")]
		[Browsable(true)]
		public float YAxisAngle {
			[DebuggerStepThrough]
			get { return this.mYAxisAngle; }
			set {
				if( this.mYAxisAngle != value ) {
					this.mYAxisAngle = value;
					this.OnYAxisAngleChanged(EventArgs.Empty);
				}
			}
		}
		/// <summary>
		/// Gets or Sets the radius value of the Z axis
		/// </summary>
		[DefaultValue(typeof(float), "0")]
		[Category("Angle")]
		[Browsable(true)]
		public float ZAxisAngle {
			[DebuggerStepThrough]
			get { return this.mZAxisAngle; }
			set {
				if( this.mZAxisAngle != value ) {
					this.mZAxisAngle = value;
					this.OnZAxisAngleChanged(EventArgs.Empty);
				}
			}
		}
		/// <summary>
		/// Gets or Sets the XLocatation of the camera
		/// </summary>
		[DefaultValue(typeof(float), "0")]
		[Category("Location")]
		[Browsable(true)]
		public float XLocation {
			[DebuggerStepThrough]
			get { return this.mXLocation; }
			set {
				if( this.mXLocation != value ) {
					this.mXLocation = value;
					this.OnXLocationChanged(EventArgs.Empty);
				}
			}
		}
		/// <summary>
		/// Gets or Sets the YLocatation of the camera
		/// </summary>
		[DefaultValue(typeof(float), "0")]
		[Category("Location")]
		[Browsable(true)]
		public float YLocation {
			[DebuggerStepThrough]
			get { return this.mYLocation; }
			set {
				if( this.mYLocation != value ) {
					this.mYLocation = value;
					this.OnYLocationChanged(EventArgs.Empty);
				}
			}
		}
		/// <summary>
		/// Gets or Sets the ZLocatation of the camera
		/// </summary>
		[DefaultValue(typeof(float), "0")]
		[Category("Location")]
		[Browsable(true)]
		public float ZLocation {
			[DebuggerStepThrough]
			get { return this.mZLocation; }
			set {
				if( this.mZLocation != value ) {
					this.mZLocation = value;
					this.OnZLocationChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets or Sets the location
		/// </summary>
		public Point3D Location {
			[DebuggerStepThrough]
			get {
				// A new value is built from the current properties on every read, so changing the
				// returned point does not move the camera.
				return new Point3D(this.XLocation, this.YLocation, this.ZLocation);
			}
			set {
				// The axes are assigned one at a time, so listeners may see a partly updated
				// location. A change on all three axes raises three specific events and three
				// PropertyChanged events.
				this.XLocation = value.X;
				this.YLocation = value.Y;
				this.ZLocation = value.Z;
			}
		}

		/// <summary>
		/// Gets or Sets the alternative matrix
		/// </summary>
		public Matrix4 AlternativeMatrix {
			[DebuggerStepThrough]
			get {
				return this.mAlternativeMatrix; 
			}
			set {
				// Only PropertyChanged is raised here; this matrix has no dedicated event.
				if( this.mAlternativeMatrix != value ) {
					this.mAlternativeMatrix = value;
					OnPropertyChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Cause a matrix with the parameters XLocation, YLocation, ZLocation, XAxisAngle, YAxisAngle and ZAsxisAngle
		/// </summary>
		/// <returns></returns>
		public Matrix4 GetMatrix() {
			// The base matrix comes from Projection.GimbalCameraMatrix, built from the location
			// and the three angles.
			Matrix4 matrix = Projection.GimbalCameraMatrix(this.Location, this.XAxisAngle, this.YAxisAngle, this.ZAxisAngle);
			if( this.AlternativeMatrix != null ) {
				// The alternative matrix is the right-hand operand of the product. The result is
				// kept only in the local variable, and no property is changed.
				matrix *= this.AlternativeMatrix;
			}
			return matrix;
		}



	}
}
