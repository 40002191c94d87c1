/*
 * Animates a `RawImage` by moving its `uvRect` across a sprite sheet laid out as a grid of
 * `uvTieX` columns by `uvTieY` rows. Frames are numbered row by row from the top left, and the
 * animation advances one frame every 1/`fps` seconds. `Start` works out the cell size, the frame
 * count and the frame time. `Rewind` shows `startingFrame` and pauses, `Play` resumes, and a
 * non-looping run stays on its last frame.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex.Common
{
    public class UISpriteAnimation : MonoBehaviour
    {
        public RawImage image;
        public int startingFrame;
        [Header("Leave empty if you want to use all sprites")]
        public int framesCount;
        public int uvTieX = 1; // 1 x 1 = 1 frame
        public int uvTieY = 1; // 2 x 2 = 4 frame animation

        public int fps = 10;
        public bool looping = true;

        private Vector2 _size;

        private int _index = -1;
        private float _timeBuffer;
        private bool _isPlaying = true;
        private float _frameTime;

        private void Start()
        {
            _size = new Vector2(1f / uvTieX, 1f / uvTieY);
            // A count of 0 or 1 means all cells from `startingFrame` on; for example, a 4x2 grid
            // with `startingFrame` 2 gives 6 frames.
            framesCount = framesCount <= 1 ? uvTieX * uvTieY - startingFrame : framesCount;
            _frameTime = 1f / fps;
        }

        public void Restart()
        {
            Rewind();
            Play();
        }

        public void Rewind()
        {
            _index = startingFrame;
            SetFrame();
            _timeBuffer = 0f;
            Pause();
        }

        public void Play()
        {
            _isPlaying = true;
        }

        public void Pause()
        {
            _isPlaying = false;
        }

        private void Update()
        {
            if (!_isPlaying || (!looping && _index >= startingFrame + framesCount - 1))
            {
                return;
            }

            _timeBuffer += Time.deltaTime;

            if (_timeBuffer >= _frameTime)
            {
                // Leftover time carries over to the next frame so timing does not drift, but only
                // one frame advances per `Update` however long that frame took.
                _timeBuffer -= _frameTime;
                _index++;

                if (_index < startingFrame || _index >= startingFrame + framesCount)
                {
                    _index = startingFrame;
                }

                SetFrame();
            }
        }

        private void SetFrame()
        {
            // Turns the frame index into a column and row. The row is flipped because UV
            // coordinates start at the bottom. Example: in a 2x2 grid, index 3 gives column 1 and
            // row 1, so the offset is (0.5, 0) with size (0.5, 0.5), and index 0 gives (0, 0.5).
            var x = _index % uvTieX;
            var y = _index / uvTieX;

            var offset = new Vector2(x * _size.x, 1f - _size.y - y * _size.y);
            image.uvRect = new Rect(offset, _size);
        }
    }
}
