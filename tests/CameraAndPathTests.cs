/*
 * Checks three things: in the City the camera, one frame after each car move, takes a set place
 * facing the FinalStop; in the Tutorial its component is gone and its object stays at the origin;
 * and an edge keeps its two nodes in order.
 */
using K_PathFinder.EdgesNameSpace;
using UnityEngine;
using Xunit;

public class CameraAndPathTests : SceneTest
{
    [Fact]
    public void InTheCityTheCameraFollowsTheCarAndFacesTheFinalStop()
    {
        var camera = FollowAfterAFrame("City", new Vector3(-1, -3, 3));
        Assert.Equal((new Vector3(0, 0, 10), new Vector3(0, 0, -1)), (camera.transform.position, camera.transform.forward));

        camera.FollowCar.position = new Vector3(-1, 17, -27);
        FrameLoop.Run(FrameLoop.FrameSeconds);
        Assert.Equal((new Vector3(0, 20, -20), new Vector3(0, -1, 0)), (camera.transform.position, camera.transform.forward));
    }

    [Fact]
    public void InTheTutorialTheCameraIsRemoved()
    {
        var camera = FollowAfterAFrame("Tutorial", new Vector3(-1, -3, 3));

        Assert.Null(Object.FindObjectOfType(typeof(FollowPlayer)));
        Assert.Equal(new Vector3(0, 0, 0), camera.transform.position);
    }

    [Fact]
    public void AnEdgeHoldsTheTwoNodesItJoins()
    {
        Scene.Node from = new Scene.Node(), to = new Scene.Node();
        var edge = new EdgeSimple(from, to);

        Assert.Same(from, edge.a);
        Assert.Same(to, edge.b);
    }

    static FollowPlayer FollowAfterAFrame(string level, Vector3 car)
    {
        // The level is set first, since the single frame of Scene.Camera already gives the level's
        // outcome.
        GameManager.IsTutorialOrCity = level;
        return Scene.Camera(car);
    }
}
