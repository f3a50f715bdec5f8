/*
 * Tests the road's SplineController directly: point sampling, the node list, stepping a
 * SplinePoint along it, and closing the loop. Starting a run first builds road0.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SplineTests : GameTest
{
    [Fact]
    public void TheRoadIsSampledAndRidersStepAcrossSegmentsToTheLastNode()
    {
        Run("click UI ClickStart", "click UI ClickPlay");
        SplineController road = Commands.Find("GameManager/roads/road0").GetComponent<SplineController>();
        // Road0 runs straight from the origin to (0, 0, 300), so parameter 0.5 lands near z 150
        // and every node lies further along z than the one before.
        Assert.InRange(road.getPoint(0.5f).z, 149.9f, 150.1f);
        List<Vector3> nodes = road.GetNodes();
        Assert.InRange(nodes.Count, 900, 1002);
        Assert.Equal(Vector3.zero, nodes[0]);
        Assert.Equal(new Vector3(0, 0, 300), nodes[nodes.Count - 1]);
        for (int i = 1; i < nodes.Count; i++)
            Assert.True(nodes[i].z > nodes[i - 1].z);

        SplinePoint rider = new SplinePoint();
        road.GetNextPoint(rider, 1, 150);
        Assert.InRange(rider.point.z, 149.9f, 150.1f);
        Assert.False(rider.isLastIndex);
        Assert.Equal(Vector3.forward, rider.rotation * Vector3.forward);
        // Stepping past the end clamps the rider to the last node and sets isLastIndex, and a
        // further step keeps it there.
        road.GetNextPoint(rider, 1, 1000);
        Assert.True(rider.isLastIndex);
        Assert.Equal(new Vector3(0, 0, 300), rider.point);
        road.GetNextPoint(rider, 1, 10);
        Assert.True(rider.isLastIndex);
        Assert.Equal(3, rider.preTime);
    }

    [Fact]
    public void AutoCloseJoinsTheLastNodeBackToTheFirst()
    {
        Run("click UI ClickStart", "click UI ClickPlay");
        SplineController road = Commands.Find("GameManager/roads/road0").GetComponent<SplineController>();
        // With AutoClose on and Setup rerun, the last node joins back to the origin, and parameter
        // 0.75 lands on the former end point.
        road.AutoClose = true;
        road.Setup();
        Assert.Equal(new Vector3(0, 0, 300), road.getPoint(0.75f));
        Assert.Equal(Vector3.zero, road.GetNodes()[road.GetNodes().Count - 1]);
    }
}
