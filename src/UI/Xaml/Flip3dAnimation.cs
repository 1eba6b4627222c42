/*
 * Rotates a view about a horizontal axis through a chosen center, easing from a start angle to an
 * end angle, and reports each frame's progress through the Update event. Android calls Initialize
 * before ApplyTransformation, which creates the Camera that each frame's rotation is built with.
 */
using System;
using Android.Graphics;
using Android.Views.Animations;

namespace Lanrabex.UI.Xaml
{
    public class Flip3dAnimation : Animation
    {
        private readonly float mFromDegrees;
        private readonly float mToDegrees;
        private readonly float mCenterX;
        private readonly float mCenterY;
        private Camera mCamera;

        public Flip3dAnimation(float fromDegrees, float toDegrees, float centerX, float centerY)
        {
            this.mFromDegrees = fromDegrees;
            this.mToDegrees = toDegrees;
            this.mCenterX = centerX;
            this.mCenterY = centerY;
        }

        public override void Initialize(int width, int height, int parentWidth, int parentHeight)
        {
            base.Initialize(width, height, parentWidth, parentHeight);
            this.mCamera = new Camera();
        }

        protected override void ApplyTransformation(float interpolatedTime, Transformation t)
        {
            float fromDegrees = this.mFromDegrees;
            // Linear blend of the two angles; for example from 0 to 90 at interpolatedTime 0.5
            // gives 0 + 90 * 0.5 = 45 degrees.
            float degrees = fromDegrees + (this.mToDegrees - fromDegrees) * interpolatedTime;
            float centerX = this.mCenterX;
            float centerY = this.mCenterY;
            Camera camera = this.mCamera;

            Matrix matrix = t.Matrix;
            // Save and Restore bracket the rotation so the camera returns to its unrotated state
            // and angles from earlier frames do not pile up.
            camera.Save();
            camera.RotateX(degrees);
            camera.GetMatrix(matrix);
            camera.Restore();
            // Pre-translating by the negative center and post-translating back makes the rotation
            // pivot on (centerX, centerY) instead of the view's top-left origin.
            matrix.PreTranslate(-centerX, -centerY);
            matrix.PostTranslate(centerX, centerY);

            // Event args are created only when a handler is attached.
            if (this.Update != null)
                this.OnUpdate(new Flip3DUpdateEventArgs(interpolatedTime));
        }


        public event EventHandler<Flip3DUpdateEventArgs> Update;

        protected virtual void OnUpdate(Flip3DUpdateEventArgs e) => this.Update?.Invoke(this, e);
    }

    public class Flip3DUpdateEventArgs : EventArgs
    {
        public float InterpolatedTime { get; private set; }

        public Flip3DUpdateEventArgs(float interpolatedTime)
        {
            this.InterpolatedTime = interpolatedTime;
        }
    }
}
