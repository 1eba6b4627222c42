/*
 * Draws an animated level meter: a row of equal-width bars whose tops move up and down toward
 * random heights. Settings come from XML attributes at construction. On first draw, OnDraw works
 * out the bar width from padding and spacing. Each frame it steps each bar's Dynamics toward its
 * target, paints the bar, and schedules another draw in 16 ms. Targets come from a per-bar table
 * of random fractions, indexed by a shared counter that cycles through the table. Play, Pause,
 * Stop and Resume only change the state and targets, and the next frame picks them up.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Lanrabex.Browser.Launcher;
using Lanrabex.UI.Controls;
using Java.Util;
using System;

namespace Lanrabex.Browser.Controls
{
  public class VUMeter : View, IVUMeter
  {
    public const string LOG_TAG = "VUMeter";
    public const int DEFAULT_NUMBER_BLOCK = 3;
    public const int DEFAULT_NUMBER_RANDOM_VALUES = 10;
    public const int DEFAULT_BLOCK_SPACING = 20;
    public const int DEFAULT_SPEED = 10;
    public const int DEFAULT_STOP_SIZE = 30;
    public const bool DEFAULT_START_OFF = false;
    public const int FPS = 60;

    private readonly Paint mPaint = new Paint();
    private readonly Java.Util.Random mRandom = new Java.Util.Random();

    private int mBlockNumber;
    private float mBlockSpacing;
    private int mSpeed;
    private float mStopSize;
    private VUMeterState state;

    private int mBlockWidth;
    private int mDrawPass;
    private int mBlockPass;
    private int mContentHeight;
    private int mContentWidth;
    private int mPaddingLeft;
    private int mPaddingTop;
    private int mPaddingRight;
    private int mPaddingBottom;
    private int mLeft;
    private int mTop;
    private int mRight;

    /// <summary>
    /// mBlockValues holds, for each bar, DEFAULT_NUMBER_RANDOM_VALUES fractions from 0.1 to 1 of
    /// the content height. mDestinationValues holds each bar's moving top, measured down from the
    /// top padding, and stays null for a bar until OnDraw creates it.
    /// </summary>
    private float[,] mBlockValues;
    private Dynamics[] mDestinationValues;

    public VUMeter( Context context ) :
      base( context )
    {
      Initialize( null, 0 );
    }

    public VUMeter( Context context, IAttributeSet attrs ) :
      base( context, attrs )
    {
      Initialize( attrs, 0 );
    }

    public VUMeter( Context context, IAttributeSet attrs, int defStyle ) :
      base( context, attrs, defStyle )
    {
      Initialize( attrs, defStyle );
    }

    private void Initialize( IAttributeSet attrs, int defStyle )
    {
      // Attributes not set in XML fall back to the DEFAULT_ constants, and the typed array is
      // recycled once read.
      TypedArray attributes = Context.ObtainStyledAttributes( attrs, Resource.Styleable.VUMeter, defStyle, 0 );

      Color color = attributes.GetColor( Resource.Styleable.VUMeter_vu_meter_color, Color.Black );
      mBlockNumber = attributes.GetInt( Resource.Styleable.VUMeter_vu_meter_block_number, DEFAULT_NUMBER_BLOCK );
      mBlockSpacing = attributes.GetDimension( Resource.Styleable.VUMeter_vu_meter_block_spacing, DEFAULT_BLOCK_SPACING );
      mSpeed = attributes.GetInt( Resource.Styleable.VUMeter_vu_meter_speed, DEFAULT_SPEED );
      mStopSize = attributes.GetDimension( Resource.Styleable.VUMeter_vu_meter_stop_size, DEFAULT_STOP_SIZE );
      bool startOff = attributes.GetBoolean( Resource.Styleable.VUMeter_vu_meter_start_off, DEFAULT_START_OFF );
      attributes.Recycle();

      // The arrays are sized by mBlockNumber, so it must be read first.
      InitialiseCollections();

      mPaint.Color = color;

      if ( startOff )
        state = VUMeterState.Paused;
      else
        state = VUMeterState.Playing;

      mDrawPass = mBlockPass = mContentHeight = mContentWidth = mPaddingLeft = mPaddingTop = mLeft = mTop = mPaddingRight = mPaddingBottom = mRight = 0;
      // Platform clicks are forwarded to the IVUMeter.Click event through OnClick.
      Click += ( object sender, EventArgs args ) => OnClick( args );
    }

    protected override void OnDraw( Canvas canvas )
    {
      base.OnDraw( canvas );

      mPaddingLeft = PaddingLeft;
      mPaddingTop = PaddingTop;
      mPaddingRight = PaddingRight;
      mPaddingBottom = PaddingBottom;

      mContentWidth = Width - mPaddingLeft - mPaddingRight;
      mContentHeight = Height - mPaddingTop - mPaddingBottom;

      // Zero means the width is not yet computed, and the block count and spacing setters reset it
      // to force a recompute. Example: 300 px of content, 3 bars and 20 px spacing give (300 − 40)
      // / 3 = 86 px bars.
      if ( mBlockWidth == 0 )
      {
        mBlockWidth = (int)( ( mContentWidth - ( mBlockNumber - 1 ) * mBlockSpacing ) / mBlockNumber );

        // When starting paused, each bar is created already at rest, mStopSize above the bottom,
        // so it draws a short fixed bar instead of animating.
        if ( state == VUMeterState.Paused )
        {
          var stopSize = (int)( mContentHeight - mStopSize );
          for ( int i = 0; i < mBlockNumber; i++ )
          {
            mDestinationValues[ i ] = new Dynamics( mSpeed, stopSize );
            mDestinationValues[ i ].SetAtRest( true );
          }
        }
      }

      mBlockPass = 0;
      mBlockPass = 0;
      while ( mBlockPass < mBlockNumber )
      {
        mLeft = mPaddingLeft + mBlockPass * mBlockWidth;
        mLeft += (int)( mBlockSpacing * mBlockPass );
        mRight = mLeft + mBlockWidth;

        // On a bar's first frame it starts at its current random height, and PickNewDynamics gives
        // it the next height as a target.
        if ( mDestinationValues[ mBlockPass ] == null )
          PickNewDynamics( mContentHeight, mContentHeight * mBlockValues[ mBlockPass, mDrawPass ] );

        // While playing, a bar that has reached its target gets a new one and moves from the next
        // frame. Otherwise it steps toward its target unless paused. In the Stopped state bars
        // keep stepping until they reach the stop height.
        if ( mDestinationValues[ mBlockPass ].IsAtRest() && state == VUMeterState.Playing )
          ChangeDynamicsTarget( mBlockPass, mContentHeight * mBlockValues[ mBlockPass, mDrawPass ] );
        else if ( state != VUMeterState.Paused )
          mDestinationValues[ mBlockPass ].Update();

        mTop = mPaddingTop + (int)mDestinationValues[ mBlockPass ].GetPosition();
        // Each bar is filled from its moving top down to the bottom of the content area.
        canvas.DrawRect( mLeft, mTop, mRight, mPaddingTop + mContentHeight, mPaint );
        mBlockPass++;
      }
      // Schedules the next frame, so OnDraw runs again about every 16 ms whatever the state.
      PostInvalidateDelayed( 16L );
    }

    private void UpdateRandomValues()
    {
      for ( int block = 0; block < mBlockNumber; block++ )
      {
        for ( int random = 0; random < DEFAULT_NUMBER_RANDOM_VALUES; random++ )
        {
          mBlockValues[ block, random ] = mRandom.NextFloat();
          // Raising small values to 0.1 keeps every top at least a tenth of the height down, so no
          // bar is ever taller than 90% of the content height.
          if ( mBlockValues[ block, random ] < 0.1 )
            mBlockValues[ block, random ] = 0.1f;
        }
      }
    }

    /// <summary>
    /// Uses mBlockPass as the bar index, so this is only meaningful from inside the OnDraw loop.
    /// </summary>
    private void PickNewDynamics( int max, float position )
    {
      mDestinationValues[ mBlockPass ] = new Dynamics( mSpeed, position );
      IncrementAndGetDrawPass();
      mDestinationValues[ mBlockPass ].SetTargetPosition( max * mBlockValues[ mBlockPass, mDrawPass ] );
    }

    private void ChangeDynamicsTarget( int block, float target )
    {
      IncrementAndGetDrawPass();
      mDestinationValues[ block ].SetTargetPosition( target );
    }

    /// <summary>
    /// Cycles from 0 to 9 and back to 0. The counter is shared by all bars, so each new target
    /// advances the table index for every bar.
    /// </summary>
    private int IncrementAndGetDrawPass()
    {
      mDrawPass++;
      if ( mDrawPass >= DEFAULT_NUMBER_RANDOM_VALUES )
        mDrawPass = 0;

      return mDrawPass;
    }

    private void InitialiseCollections()
    {
      mBlockValues = new float[ mBlockNumber, DEFAULT_NUMBER_RANDOM_VALUES ];
      mDestinationValues = new Dynamics[ mBlockNumber ];

      UpdateRandomValues();
    }

    public Color BarColor
    {
      get { return mPaint.Color; }
      set { mPaint.Color = value; }
    }

    public int GetBlockNumber()
    {
      return mBlockNumber;
    }

    /// <summary>
    /// Reallocates both arrays, discarding every bar's motion. OnDraw then rebuilds the bars and
    /// the width.
    /// </summary>
    public void SetBlockNumber( int blockNumber )
    {
      mBlockNumber = blockNumber;
      InitialiseCollections();
      mBlockPass = 0;
      mBlockWidth = 0;
    }

    public float GetBlockSpacing()
    {
      return mBlockSpacing;
    }

    public void SetBlockSpacing( float blockSpacing )
    {
      mBlockSpacing = blockSpacing;
      mBlockWidth = 0;
    }

    public int GetSpeed()
    {
      return mSpeed;
    }

    public void SetSpeed( int speed )
    {
      mSpeed = speed;
    }

    public void Pause()
    {
      state = VUMeterState.Paused;
    }

    public void Play()
    {
      state = VUMeterState.Playing;
    }

    /// <summary>
    /// Stopped bars head to mStopSize above the bottom. With animation they keep stepping there
    /// through OnDraw; without it they jump there and rest. Bars not yet created are left for
    /// OnDraw, and the height used is the one seen at the last draw.
    /// </summary>
    public void Stop( bool withAnimation )
    {
      if ( mDestinationValues == null )
        InitialiseCollections();

      state = VUMeterState.Stopped;
      var stopPosition = (int)( mContentHeight - mStopSize );

      if ( mDestinationValues.Length == 0 ) return;
      for ( int i = 0; i < mBlockNumber; i++ )
      {
        if ( mDestinationValues[ i ] != null )
        {
          if ( withAnimation )
            mDestinationValues[ i ].SetTargetPosition( stopPosition );
          else
            mDestinationValues[ i ].SetPosition( stopPosition );
        }
      }
    }

    public bool Visible
    {
      get { return Visibility == ViewStates.Visible; }
      set { Visibility = value ? ViewStates.Visible : ViewStates.Invisible; }
    }

    private event EventHandler<EventArgs> click;
    /// <summary>
    /// An explicit interface event backed by a private field, so this Click does not clash with
    /// View's own Click event.
    /// </summary>
    event EventHandler<EventArgs> IVUMeter.Click
    {
      add => click += value;
      remove => click -= value;
    }

    protected virtual void OnClick( EventArgs e )
    {
      click?.Invoke( this, e );
    }

    /// <summary>
    /// Coming from Paused, bars carry on from where they froze. From any other state with
    /// animation, bars get new targets as they come to rest in OnDraw. Without animation, each
    /// existing bar jumps to its current random height and gets that same height as its target
    /// before the counter advances.
    /// </summary>
    public void Resume( bool withAnimation )
    {
      if ( state == VUMeterState.Paused )
      {
        state = VUMeterState.Playing;
        return;
      }

      state = VUMeterState.Playing;

      if ( !withAnimation )
      {
        for ( int i = 0; i < mBlockNumber; i++ )
        {
          if ( mDestinationValues[ i ] == null )
            continue;
          mDestinationValues[ i ].SetPosition( mContentHeight * mBlockValues[ i, mDrawPass ] );
          ChangeDynamicsTarget( i, mContentHeight * mBlockValues[ i, mDrawPass ] );
        }
      }
    }
  }
}
