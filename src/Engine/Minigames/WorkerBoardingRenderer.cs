/*
 * Shows one waiting worker. The clip's frame selects the character from
 * WorkerPassanger.CHAR_FRAMES_MAP, and the child clip for that character plays from a random
 * starting frame.
 */
using Data.Passangers;
using FlashBundles;
using Flunity;

namespace Engine.Minigames
{
    public class WorkerBoardingRenderer
    {
        private Flunity.MovieClip        _content;
        private WorkerPassanger _data;

        public WorkerBoardingRenderer(Flunity.MovieClip content, WorkerPassanger data)
        {
            _data = data;
            _content = content;
            _content.currentFrame = GetPassangerID();
            Refresh();
        }

        private Flunity.MovieClip GetCharClip()
        {
            // Child names count from 1 while frame IDs count from 0, so ID 0 selects "char1".
            return _content.GetChildByName("char" + (GetPassangerID() + 1)) as Flunity.MovieClip;
        }

        private int GetPassangerID()
        {
            return WorkerPassanger.CHAR_FRAMES_MAP[_data.character];
        }

        public void Refresh()
        {
            var charID = WorkerPassanger.CHAR_FRAMES_MAP[_data.character];
            _content.currentFrame = charID;
            GetCharClip().GotoRandomFrame();
            GetCharClip().Play();
        }

        public void Destroy()
        {
            _content.DetachFromParent();
        }

        public void TweenTo(UnityEngine.Vector2 newPos)
        {
            // The 500 ms move is used when the queue steps forward after a worker boards.
            _content.Tween(500, DisplayObject.POSITION, newPos);
        }

        public bool visible
        {
            get { return _content.visible; }
            set { _content.visible = value; }
        }

        public UnityEngine.Vector2 position
        {
            get { return _content.position; }
            set { _content.position = value; }
        }
    }
}
