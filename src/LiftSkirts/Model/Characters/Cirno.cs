/*
 * Player character moved by the keyboard once per Update call. Left and Right set walking speed,
 * and releasing both slows it to a stop. Up starts a jump that gravity ends when the character
 * drops back to its take-off height. A double tap within a 20-frame key history gives a dash. The
 * horizontal position is clamped and OnMoved is raised after each move, and Keyhandler must be set
 * before Update runs.
 */
#region using

using System.Windows;
using System.Windows.Input;
using GameHelper;
using GameHelper.Collisions;
using GameHelper.Model;

#endregion

namespace LiftSkirts.Model.Characters
{
  #region Cirno

  public class Cirno : BaseObject
  {
    private const double DashSpeed = 6;
    private const double NormalSpeed = 2.5;

    private const int keyMax = 20;
    private Key[] keyHistory = new Key[keyMax];

    private KeyHandler keyhandler;

    private bool IsJump = false;
    private double posY = 0.0;

    #region constructor

    public Cirno()
    {

      CollisionCircle cCir = new CollisionCircle(this);
      cCir.radius = 40.0;
      cCir.position = new Point(0.0, 5.0);
      collision = cCir;

    }

    #endregion

    public override void Remove()
    {

    }

    public KeyHandler Keyhandler
    {
      set
      {
        this.keyhandler = value;
      }
    }

    public void Update()
    {

      Key curKey = Key.None;
      if(keyhandler.IsKeyPressed(Key.Left)) {
        curKey = Key.Left;
        // Below walking speed it jumps straight to it; above it, as after a dash, it eases back by
        // 0.1 per frame.
        if(velocity.X > -NormalSpeed) {
          velocity.X = -NormalSpeed;
        } else if(velocity.X < -NormalSpeed) {
          velocity.X += 0.1;
        }
      } else if(keyhandler.IsKeyPressed(Key.Right)) {
        curKey = Key.Right;
        if(velocity.X < NormalSpeed) {
          velocity.X = NormalSpeed;
        } else if(velocity.X > NormalSpeed) {
          velocity.X -= 0.1;
        }
      } else {
        // With no key held, speed drops by 2 per frame towards zero, for example 6, 4, 2, 0.
        if(velocity.X < 0.0) {
          velocity.X += 2;
          if(velocity.X > 0.0) {
            velocity.X = 0;
          }
        } else if(velocity.X > 0.0) {
          velocity.X -= 2;
          if(velocity.X < 0.0) {
            velocity.X = 0;
          }
        }
      }

      if(keyhandler.IsKeyPressed(Key.Up) == true) {
        if(!IsJump) {
          IsJump = true;
          // With gravity added below, velocity goes -9.5, -9 and so on, rising 0.5 per frame; posY
          // keeps the take-off height.
          velocity.Y -= 10.0f;
          posY = position.Y;
        }
      }
      if(IsJump) {
        velocity.Y += 0.5;
      }

      for(int i = keyMax - 2; i >= 0; i--) {
        keyHistory[i + 1] = keyHistory[i];
      }
      keyHistory[0] = curKey;

      bool dash = false;
      // A dash fires once a None is found in the history and the next older entry equals the
      // current key, as in Right, None, Right. It keeps firing each frame while that pattern stays
      // inside the window.
      for(int i = 0; i < keyMax - 1; i++) {

        if(keyHistory[i] == Key.None) {
          dash = true;
        }

        if(dash && keyHistory[i + 1] == curKey) {
          if(curKey == Key.Right) {
            velocity.X += DashSpeed;
            if(velocity.X > DashSpeed) {
              velocity.X = DashSpeed;
            }
            break;
          } else if(curKey == Key.Left) {
            velocity.X -= DashSpeed;
            if(velocity.X < -DashSpeed) {
              velocity.X = -DashSpeed;
            }
            break;

          }
        }
      }
      position.X += velocity.X;
      position.Y += velocity.Y;

      if(posY < position.Y && IsJump) {
        IsJump = false;
        velocity.Y = 0;
        position.Y = posY;
      }


      if(position.X < 30.0) {
        position.X = 30.0;
      } else if(position.X > 610.0) {
        position.X = 610;
      }

      OnMoved(this);
    }

  }

  #endregion
}
