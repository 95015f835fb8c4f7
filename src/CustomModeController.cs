/*
 * Holds the current mode and map function of the custom-mode screen, starting in view mode with
 * map selection.
 */
namespace TelreDor
{
    class CustomModeController
    {
        public enum ModeState { View_Mode, Create_Mode, Edit_Mode };
        public enum MapFunction { DragMap_Fun, SelectMap_Fun};
        public MapFunction mapFunction;
        public ModeState state;

        public CustomModeController() {
             mapFunction = MapFunction.SelectMap_Fun;
            state = ModeState.View_Mode;
        }
    }
}
