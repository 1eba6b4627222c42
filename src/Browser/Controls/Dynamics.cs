/*
 * Moves a single float position toward a target in fixed steps, one step per Update call. When it
 * reaches or passes the target, it snaps to the target and marks itself at rest.
 */
namespace Lanrabex.Browser.Controls
{
  public class Dynamics
  {
    private const float TOLERANCE = 0.01f;

    private readonly int mStep;

    private float mTargetPosition;
    private float mPosition;
    /// <summary>
    /// True means at rest, and Update does nothing. SetTargetPosition clears it, SetPosition sets
    /// it, and SetAtRest forces it either way.
    /// </summary>
    private bool mIsToTarget;

    public Dynamics( int speed, float position )
    {
      mStep = speed;
      mPosition = position;
      mIsToTarget = false;
    }

    public void SetTargetPosition( float targetPosition )
    {
      mTargetPosition = targetPosition;
      mIsToTarget = false;
    }

    public void SetPosition( float position )
    {
      mPosition = position;
      mIsToTarget = true;
    }

    public void Update()
    {
      if ( mIsToTarget )
        return;

      // Example: speed 10, position 0, target 25. Update gives 10, then 20, then 30, which is
      // clamped to 25, and the object comes to rest. When target equals position, the else branch
      // steps past it and clamps at once.
      if ( mTargetPosition > mPosition )
      {
        mPosition += mStep;
        if ( mPosition >= mTargetPosition )
        {
          mPosition = mTargetPosition;
          mIsToTarget = true;
        }
      }
      else
      {
        mPosition -= mStep;
        if ( mPosition <= mTargetPosition )
        {
          mPosition = mTargetPosition;
          mIsToTarget = true;
        }
      }
    }

    public bool IsAtRest()
    {
      return mIsToTarget;
    }

    public void SetAtRest( bool atRest )
    {
      mIsToTarget = atRest;
    }

    public float GetPosition()
    {
      return mPosition;
    }

    public float GetTargetPos()
    {
      return mTargetPosition;
    }
  }
}
