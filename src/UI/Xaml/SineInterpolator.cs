/*
 * Eases animation progress along a sine curve. The constructor picks ease-in, ease-out or both
 * (InOut by default), and Android calls GetInterpolation for each frame. Every mode maps 0 to 0
 * and 1 to 1.
 */
using System;
using System.Reflection;
using Android.Views.Animations;

namespace Lanrabex.UI.Xaml
{
    public class SineInterpolator : Java.Lang.Object, IInterpolator
    {
        [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
        public enum InterpolationType
        {
            InOut,
            In,
            Out
        }

        private readonly InterpolationType interpolationType;

        public SineInterpolator(InterpolationType interpolationType = InterpolationType.InOut)
        {
            this.interpolationType = interpolationType;
        }

        public float GetInterpolation(float t)
        {
            if (this.interpolationType == InterpolationType.In)
                return this.InterpolateIn(t);
            if (this.interpolationType == InterpolationType.Out)
                return this.InterpolateOut(t);
            else if (this.interpolationType == InterpolationType.InOut)
                return this.InterpolateInOut(t);
            // Reached only for a value outside the three named members, such as an integer cast to
            // the enum.
            throw new Exception("Unknown interpolation type: " + this.interpolationType);
        }

        private float InterpolateIn(float t)
        {
            // Quarter cosine; t = 0.5 gives 1 - cos(π/4) ≈ 0.293, slow at the start.
            return (float) (-Math.Cos(t*Math.PI/2) + 1);
        }

        private float InterpolateOut(float t)
        {
            // Quarter sine; t = 0.5 gives sin(π/4) ≈ 0.707, fast at the start.
            return (float) Math.Sin(t*Math.PI/2);
        }

        private float InterpolateInOut(float t)
        {
            // Half cosine shifted into 0..1; t = 0.5 gives -0.5 * (cos(π/2) - 1) = 0.5.
            return (float) (-0.5*(Math.Cos(Math.PI*t) - 1));
        }
    }
}
