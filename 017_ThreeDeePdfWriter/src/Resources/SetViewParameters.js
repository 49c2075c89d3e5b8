
// Sets the camera of the 3D annotation when the model is opened. The placeholders are filled
// in by MyWriter.CreateOnInitBuffer.
var textboxName = "%textboxname%";
var fHorizontalFactor = %fHorizontalFactor%;
var fVerticalFactor = %fVerticalFactor%;

var camera = scene.cameras.getByIndex(0);
camera.fov = %fov%;
camera.position.set(%position%);
camera.targetPosition.set(%targetPosition%);
