/*
 * Wraps a 4x4 transform matrix in a component whose properties read and write translation and
 * Euler rotation relative to a rotation pivot. Every edit clones the current matrix into a fresh
 * MatrixValues snapshot, applies the change there, and assigns the snapshot to Values. That
 * assignment is the single place where events are raised, by comparing the old and new snapshots.
 * Each snapshot caches the offset that rotating about the pivot adds, so the translation
 * properties report and accept values with that offset removed. Events are suppressed between
 * BeginInit and EndInit, and while the DisableNotify counter is non-zero.
 */
using System;
using System.ComponentModel;

namespace melveLia.Math3D
{
	/// <summary>
	/// M4-Komponente
	/// </summary>
	public class Matrix4ModifierComponent : Component, ISupportInitialize
	{
		/// <summary>
		/// Degrees per radian (180/π); for example, π/2 times this gives 90.
		/// </summary>
		private const float RadDeg = (float)57.29577951308232;
		/// <summary>
		/// Radians per degree (π/180); for example, 90 times this gives about 1.5708.
		/// </summary>
		private const float DegRad = (float)0.017453292519943295;
		
		#region privat
		/// <summary>
		/// Counts DisableNotify calls not yet matched by EnableNotify; events fire only when it is
		/// exactly zero.
		/// </summary>
		private int DisableNotifyCount = 0;
		/// <summary>
		/// A flag rather than a counter, so nested BeginInit/EndInit pairs end suppression at the
		/// first EndInit.
		/// </summary>
		private bool Initializing = false;

		private event EventHandler MatrixChangedEvent;
		private event EventHandler Translation3DChangedEvent;
		private event EventHandler Translation2DChangedEvent;
		private event EventHandler EulerAnglesChangedEvent;
		private event EventHandler EulerAnglesDegChangedEvent;

		/// <summary>
		/// One snapshot of matrix and pivot; the component never edits the live snapshot, so the
		/// old one survives for comparison in Values.
		/// </summary>
		private class MatrixValues
		{
			/// <summary>
			/// Cached offset anchor − R·anchor, where R is the matrix's rotation part; the
			/// Translation getters strip it from the translation column.
			/// </summary>
			private Point3D mRotationTranslation;
			/// <summary>
			/// Cleared by the RotationAnchor and EulerAngles setters; the next read of
			/// RotationTranslation then recomputes the offset.
			/// </summary>
			private bool RotationTranslationValid;
			private Point3D mRotationAnchor;
			
			private void UpdateRotationTranslation()
			{
				// An anchor at the origin gives no offset. Example: a 90° rotation about Z with
				// anchor (1,0,0) gives R·a=(0,1,0) and an offset of (1,−1,0).
				if (RotationAnchor == Point3D.Origin)
				{
					mRotationTranslation = Point3D.Origin;
				}
				else
				{
					mRotationTranslation = RotationAnchor - Matrix.RotationMatrix()*RotationAnchor;
				}
				RotationTranslationValid = true;
			}
			
			public Matrix4 Matrix {get; set;}

			public MatrixValues(Matrix4 m, Point3D rotAnchor)
			{
				Matrix = m;
				RotationAnchor = rotAnchor;
				// Computes the offset at once from the supplied matrix's rotation.
				UpdateRotationTranslation();
			}
			
			public Point3D RotationAnchor
			{
				get 
				{
					return mRotationAnchor;
				}
				set
				{
					// Only a real change invalidates the cache.
					if (mRotationAnchor != value)
					{
						mRotationAnchor = value;
						RotationTranslationValid = false;
					}
				} 
			}
			
			public Point3D RotationTranslation
			{
				get
				{
					if (!RotationTranslationValid)
					{
						UpdateRotationTranslation();
					}
					return mRotationTranslation;
				}
			}
			
			public Point3D Translation3D
			{
				get 
				{
					// Example: column (3,0,0) with offset (1,−1,0) reads as (2,1,0).
					return Point3D.From(Matrix[0, 3], Matrix[1, 3], Matrix[2, 3]) - RotationTranslation;
				}
				set
				{
					// Inverse of the getter, so a get-then-set round trip leaves the matrix
					// unchanged.
					value += RotationTranslation;
					Matrix[0, 3] = value.X;
					Matrix[1, 3] = value.Y;
					Matrix[2, 3] = value.Z;
				}
			}
			
			public Point2D Translation2D
			{
				get 
				{
					// Same rule as Translation3D, restricted to X and Y; the Z entry is left
					// untouched.
					return new Point2D(Matrix[0, 3] - RotationTranslation.X, Matrix[1, 3] - RotationTranslation.Y);
				}
				set
				{
					Matrix[0, 3] = value.X + RotationTranslation.X;
					Matrix[1, 3] = value.Y + RotationTranslation.Y;
				}
			}
			
			public Point3D EulerAngles
			{
				get
				{
					// Read back through a quaternion, so the angles returned can differ from the
					// angles set when several triples give the same rotation.
					return Quaternion.FromRotationMatrix(Matrix).ToEulerAngles();
				}
				set
				{
					var rot = Quaternion.FromEulerAngles(value.X, value.Y, value.Z).ToRotationMatrix4();
					// Captured before the columns change; this is the pivot offset that the
					// current translation column includes.
					var translation = RotationTranslation;
					
					rot = Matrix4.ShiftedOperation(rot, RotationAnchor);
					// Only the first three columns replace the rotation; the translation column is
					// adjusted separately below.
					Matrix.SetColumn(0, rot.GetColumn4D(0));
					Matrix.SetColumn(1, rot.GetColumn4D(1));
					Matrix.SetColumn(2, rot.GetColumn4D(2));

					// rot's translation part is R·a − a, so the column becomes the old column minus
					// the old offset plus the new offset a − R·a, which keeps the anchor fixed and
					// the visible translation unchanged; the offset is then recomputed.
					Matrix.Translate(-rot.T3D - translation, Matrix4Order.Append); RotationTranslationValid = false;
				}
			}
			
			public Point3D EulerAnglesDeg
			{
				get
				{
					return EulerAngles * RadDeg;
				}
				
				set
				{
					// Routes through the radian setter so both units share one path.
					EulerAngles = value * DegRad;
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Replaced by every setter, never edited in place.
		/// </summary>
		private MatrixValues mValues;

		private System.ComponentModel.IContainer components;

		public Matrix4ModifierComponent()
		{
			InitializeComponent();
			// Set directly rather than through Values, so construction raises no events.
			Init();
		}

		public Matrix4ModifierComponent(IContainer container)
		{
			///
			/// Erforderlich für die Unterstützung des Windows.Forms-Klassenkompositions-Designers
			///
			container.Add(this);
			InitializeComponent();
			Init();
		}
		
		private void Init()
		{
			mValues = new MatrixValues(Matrix4.Identity, Point3D.Origin);
		}

		public void BeginInit()
		{
			// Changes made while this is set still apply; only their events are dropped.
			Initializing = true;
		}
		
		public void EndInit()
		{
			// Raises nothing itself, so changes made during initialization are never announced.
			Initializing = false;
		}

		#region Events
		/// <summary>
		/// Gets notified when MatrixChanged
		/// </summary>
		public event EventHandler MatrixChanged
		{
			// Public events forward to private backing events, which the On methods test for
			// subscribers and invoke.
			add { MatrixChangedEvent += value; }
			remove { MatrixChangedEvent -= value; }
		}
		
		/// <summary>
		/// Gets notified when Translation3DChanged
		/// </summary>
		public event EventHandler Translation3DChanged
		{
			add { Translation3DChangedEvent += value; }
			remove { Translation3DChangedEvent -= value; }
		}
		
		/// <summary>
		/// Gets notified when Translation2DChanged
		/// </summary>
		public event EventHandler Translation2DChanged
		{
			add { Translation2DChangedEvent += value; }
			remove { Translation2DChangedEvent -= value; }
		}
		
		/// <summary>
		/// Gets notified when EulerAnglesChanged
		/// </summary>
		public event EventHandler EulerAnglesChanged
		{
			add { EulerAnglesChangedEvent += value; }
			remove { EulerAnglesChangedEvent -= value; }
		}

		/// <summary>
		/// Gets notified when EulerAnglesDegChanged
		/// </summary>
		public event EventHandler EulerAnglesDegChanged
		{
			add { EulerAnglesDegChangedEvent += value; }
			remove { EulerAnglesDegChangedEvent -= value; }
		}
		
		/// <summary>
		/// Sends EulerAnglesDegChanged
		/// </summary>
		public virtual void OnEulerAnglesDegChanged(EventArgs e)
		{
			if (EulerAnglesDegChangedEvent != null)
			{
				EulerAnglesDegChangedEvent(this, e);
			}
		}
		
		/// <summary>
		/// Sends EulerAnglesChanged
		/// </summary>
		public virtual void OnEulerAnglesChanged(EventArgs e)
		{
			if (EulerAnglesChangedEvent != null)
			{
				EulerAnglesChangedEvent(this, e);
			}
		}
		
		/// <summary>
		/// Sends Translation2DChanged
		/// </summary>
		public virtual void OnTranslation2DChanged(EventArgs e)
		{
			if (Translation2DChangedEvent != null)
			{
				Translation2DChangedEvent(this, e);
			}
		}
		
		/// <summary>
		/// Sends Translation3DChanged
		/// </summary>
		public virtual void OnTranslation3DChanged(EventArgs e)
		{
			if (Translation3DChangedEvent != null)
			{
				Translation3DChangedEvent(this, e);
			}
		}
		
		/// <summary>
		/// Sends MatrixChanged
		/// </summary>
		public virtual void OnMatrixChanged(EventArgs e)
		{
			if (MatrixChangedEvent != null)
			{
				MatrixChangedEvent(this, e);
			}
		}
		#endregion

		private MatrixValues Values
		{
			get
			{
				return mValues;
			}
			set
			{
				// Setters always pass a new snapshot, so this reference test is true for every
				// edit, and MatrixChanged fires even if the entries are equal.
				if (mValues != value)
				{
					var oldValue = mValues;
					mValues = value;
					if (!Initializing && DisableNotifyCount == 0)
					{
						OnMatrixChanged(EventArgs.Empty);
						if (oldValue != null)
						{
							// Each comparison reads through the pivot-offset logic of its own
							// snapshot.
							if (oldValue.Translation3D != value.Translation3D)
							{
								OnTranslation3DChanged(EventArgs.Empty);
							}
							if (oldValue.Translation2D != value.Translation2D)
							{
								OnTranslation2DChanged(EventArgs.Empty);
							}
							// One angle comparison drives both the radian and degree events.
							if (oldValue.EulerAngles != value.EulerAngles)
							{
								OnEulerAnglesChanged(EventArgs.Empty);
								OnEulerAnglesDegChanged(EventArgs.Empty);
							}
						}
					}
				}
			}
		}

		#region public Parameter
		/// <summary>
		/// Matrix
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Edit")]
		public Matrix4 Matrix
		{
			get 
			{
				if (Values != null)
				{
					return Values.Matrix;
				}
				else
				{
					return null;
				}
			}
		}
		
		/// <summary>
		/// Translation3D
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Edit")]
		public Point3D Translation3D
		{
			get
			{
				return Values.Translation3D;
			}
			set
			{
				// SetTransition does nothing when the value is unchanged.
				SetTransition(value);
			}
		}
		
		/// <summary>
		/// Translation2D
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Edit")]
		public Point2D Translation2D
		{
			get
			{
				return Values.Translation2D;
			}
			set
			{
				SetTransition(value);
			}
		}
		
		/// <summary>
		/// EulerAngles
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Edit")]
		public Point3D EulerAngles
		{
			get
			{
				return Values.EulerAngles;
			}
			set
			{
				SetEulerAngles(value);
			}
		}
		
		/// <summary>
		/// EulerAnglesDeg
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Edit")]
		public Point3D EulerAnglesDeg
		{
			get
			{
				return Values.EulerAnglesDeg;
			}
			set
			{
				// Converts to radians first; 180 becomes about 3.1416.
				SetEulerAngles(value*DegRad);
			}
		}
		
		/// <summary>
		/// Euler-Ankern
		/// </summary>
		[Category("Edit")]
		public Point3D RotationAnchor
		{
			get
			{
				return Values.RotationAnchor;
			}
			set
			{
				// Changing the pivot keeps the visible translation; see SetRotationAnchor.
				SetRotationAnchor(value);
			}
		}
		#endregion

		#region benutzung
		
		private MatrixValues NewValue()
		{
			// Cloned so edits to the new snapshot leave the old one intact for comparison.
			return new MatrixValues(Matrix.Clone(), RotationAnchor);
		}

		public void DisableNotify()
		{
			DisableNotifyCount++;
		}
		
		public void EnableNotify()
		{
			// Reaching zero does not replay changes made while disabled; a negative count also
			// suppresses events.
			DisableNotifyCount--;
		}

		private void SetMatrix(Matrix4 matrix)
		{
			if (matrix == null)
			{
				throw new NullReferenceException("matrix");
			}
			// The given matrix is used as is, not cloned, with the current pivot.
			Values = new MatrixValues(matrix, RotationAnchor);
		}
		
		/// <summary>
		/// Transition
		/// </summary>
		public void SetTransition(Point3D value)
		{
			// An unchanged value creates no snapshot and raises no events.
			if (Values.Translation3D != value)
			{
				MatrixValues newValue = NewValue();
				
				newValue.Translation3D = value;
				Values = newValue;
				
			}
		}
		
		/// <summary>
		/// Transition
		/// </summary>
		public void SetTransition(Point2D value)
		{
			if (Values.Translation2D != value)
			{
				MatrixValues newValue = NewValue();
				
				// Only X and Y of the translation column change; Z is kept.
				newValue.Translation2D = value;
				Values = newValue;
				
			}
		}
		
		/// <summary>
		/// Euler-Winkel
		/// </summary>
		public void SetEulerAngles(Point3D value)
		{
			// Compared against angles read back through the quaternion, so an equivalent triple
			// can still rebuild the snapshot.
			if (Values.EulerAngles != value)
			{
				MatrixValues newValue = NewValue();
				
				newValue.EulerAngles = value;
				Values = newValue;
			}
		}
		
		/// <summary>
		/// Euler-Ankern
		/// </summary>
		public void SetRotationAnchor(Point3D value)
		{
			if (Values.RotationAnchor != value)
			{
				MatrixValues newValue = NewValue();
				
				// Let T be the column, O the old offset and N the new one. This line writes T−O.
				// The swap invalidates the cache, and the next line yields T−O+N, so the visible
				// translation stays T−O. Example: T=(3,0,0), O=(1,−1,0), N=0 gives a column of
				// (2,1,0) and an unchanged visible (2,1,0).
				newValue.Translation3D -= newValue.RotationTranslation;
				newValue.RotationAnchor = value;
				newValue.Translation3D += newValue.RotationTranslation;
				Values = newValue;
			}
		}
		
		/// <summary>
		/// Multiply Matrix
		/// </summary>
		public void MultiplyMatrix(Matrix4 n, Matrix4Order order)
		{
			// Works on a copy, so Values compares against the untouched original.
			Matrix4 matrix = Matrix.Clone();
			switch (order)
			{
				case Matrix4Order.Append:
					// Places n between translations by the negated anchor and the anchor, so n
					// acts about the pivot rather than the origin.
					matrix.Translate(-RotationAnchor, Matrix4Order.Append);
					matrix.Multiply(n, Matrix4Order.Append);
					matrix.Translate(RotationAnchor, Matrix4Order.Append);
					break;
				case Matrix4Order.Prepend:
				// Any other order value is handled as Prepend.
				default:
					matrix.Translate(RotationAnchor, Matrix4Order.Prepend);
					matrix.Multiply(n, Matrix4Order.Prepend);
					matrix.Translate(-RotationAnchor, Matrix4Order.Prepend);
					break;
			}
			SetMatrix(matrix);
		}
		#endregion

		/// <summary>
		/// Benutzte Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					// Releases the container created in InitializeComponent.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
