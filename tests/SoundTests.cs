/*
 * Checks the cue components that play on Trigger, the sounds made by trunk hits, and the SFX and
 * Partical cleanups that destroy an object once its sound or particles end.
 */
using UnityEngine;
using UnityHost;
using Xunit;

public class SoundTests : SceneTest
{
	[Fact]
	public void CuesPlayTheirSourcesAndRevealTheBoy()
	{
		PlaySound one = new GameObject("One").AddComponent<PlaySound>();
		one.soundClip = Source(one.gameObject, 1);
		one.loop = true;
		PlaySoundArray all = new GameObject("All").AddComponent<PlaySoundArray>();
		all.soundClip = new[] { Source(new GameObject("A"), 1), Source(new GameObject("B"), 1) };
		GameObject boy = new GameObject("BoyRunning_Behind");
		Source(boy, 1);
		KenyanFromBehind kenyan = new GameObject("Kenyan").AddComponent<KenyanFromBehind>();
		Host.Frame();
		// The first frame hides BoyRunning_Behind, so Find misses it; Trigger on the Kenyan cue
		// brings it back, playing.
		Assert.Null(GameObject.Find("BoyRunning_Behind"));
		Assert.False(one.soundClip.isPlaying);

		one.Trigger();
		all.Trigger();
		kenyan.Trigger();
		Assert.True(all.soundClip[0].isPlaying && all.soundClip[1].isPlaying);
		Assert.NotNull(GameObject.Find("BoyRunning_Behind"));
		Assert.True(boy.audio.isPlaying);
		// After 2 seconds the looping 1-second clip still plays, while the array's 1-second clips
		// have ended.
		Host.Run(2);
		Assert.True(one.soundClip.isPlaying);
		Assert.False(all.soundClip[0].isPlaying);
	}

	[Fact]
	public void TrunkHitsSwapAndSpawnSoundsThatGoWhenDone()
	{
		GameObject trunk = OnLayer("Trunk", "Trunk");
		AudioChangeWhenHit bell = Body("Bell").AddComponent<AudioChangeWhenHit>();
		Source(bell.gameObject, 1);
		bell.clipToBeInserted = new AudioClip("gong", 3);
		bell.loop = true;
		HitSound drum = Body("Drum").AddComponent<HitSound>();
		drum.hitSound = Host.Prefab("Boom");
		Source(drum.hitSound, 0.5f);
		drum.hitSound.AddComponent<SFX>();
		GameObject spark = new GameObject("Spark");
		spark.AddComponent<ParticleSystem>().duration = 0.5f;
		spark.AddComponent<Partical>();
		Host.Frame();

		// A trunk hit passed as 17 does nothing; one passed as 18 swaps in the gong clip, looped
		// and playing.
		Host.Collide(bell.gameObject, trunk, new Vector3(0, 0, 17));
		Assert.False(bell.audio.isPlaying);
		Host.Collide(bell.gameObject, trunk, new Vector3(0, 0, 18));
		Assert.Equal("gong", bell.audio.clip.name);
		Assert.True(bell.audio.loop && bell.audio.isPlaying);

		// Two trunk hits on the drum leave a single Boom child.
		Host.Collide(drum.gameObject, trunk, Vector3.zero);
		Host.Collide(drum.gameObject, trunk, Vector3.zero);
		Assert.Equal(1, drum.transform.childCount);
		GameObject boom = drum.transform.GetChild(0).gameObject;
		boom.audio.Play();
		// With a 0.5-second clip on Boom and a 0.5-second duration on the spark, both survive 0.3
		// seconds and are gone by 0.6.
		Host.Run(0.3f);
		Assert.True(boom && spark);
		Host.Run(0.3f);
		Assert.False(boom || spark);
	}

	[Fact]
	public void OnlyTrunkLayerHitsMakeSounds()
	{
		GameObject rock = OnLayer("Rock", "Ground");
		AudioChangeWhenHit bell = Body("Bell").AddComponent<AudioChangeWhenHit>();
		Source(bell.gameObject, 1);
		HitSound drum = Body("Drum").AddComponent<HitSound>();
		drum.hitSound = Host.Prefab("Boom");
		Host.Frame();
		// Ground-layer hits, even passed as 50, play nothing and spawn nothing.
		Host.Collide(bell.gameObject, rock, new Vector3(0, 0, 50));
		Host.Collide(drum.gameObject, rock, new Vector3(0, 0, 50));
		Assert.False(bell.audio.isPlaying);
		Assert.Equal(0, drum.transform.childCount);
	}
}
