/*
 * Drives the character's animations, two tool colliders, particle bursts, the heart effect and
 * one-shot sounds, reached through the static _instance set in Start. Knock and Water each play an
 * action animation and move a collider down 2 units, and GaoShuiGoBack restores the positions
 * cached in Start. Water and Relax schedule SanPangRelax, which falls back to the idle animation.
 * HeartFly shows and tweens the heart, and its tween callback HeartRecyc hides and resets it for
 * reuse.
 */
using UnityEngine;

public class SanPang : MonoBehaviour {
	public static SanPang _instance;//声明单例引用
	public BoxCollider2D gao;
	public BoxCollider2D shui;
	public ParticleSystem GoldenCoin;
	public ParticleSystem GoldenBrick;
	public float relaxTime;//不干活时的空闲时间
	public GameObject heart;
	
	tk2dSpriteAnimator sanPangAnim;//三胖动画控制
	Vector3 gaoPos;
	Vector3 shuiPos;
	//音效
	public AudioClip qianS;
	public AudioClip xiaoZhuanS;
	public AudioClip daZhuanS;
	public AudioClip zhaDanS;
	public AudioClip yeaS;
	public AudioClip jinkuaiS;
	
	void Start () {
		_instance = this;
		sanPangAnim = GetComponent<tk2dSpriteAnimator>();//三胖动画初始化
		// Cached before any Translate so GaoShuiGoBack can undo the moves; after three Knock calls
		// gao sits 6 units lower until reset.
		gaoPos = gao.transform.position;//高挖矿时的位置
		shuiPos = shui.transform.position;//水挖矿时的位置
	}
	
	void Update () {
	}
	
	public void Knock(){//敲击
		sanPangAnim.Play("SanPangQiao");
		gao.transform.Translate(0, -2, 0);
	}
	
	public void Water(){//加水
		sanPangAnim.Play("SanPangShui");
		shui.transform.Translate(0, -2, 0);
		// If the water animation is still running at 0.22 s, SanPangRelax does nothing and idle
		// does not start.
		Invoke("SanPangRelax",0.22f);
	}
	
	public void ZhaHui(){//炸灰
		sanPangAnim.Play("SanPangBoom");
	}
	
	public void SanPangZhi(){//三胖止>-<（遇到炸弹）
		sanPangAnim.Stop();
		GetComponent<tk2dSprite>().SetSprite("SanPangZhi");
	}
	
	public void SaQian(){//下雨飘洒的金币动画，结束游戏时奖励用
		sanPangAnim.Play("SaQian");
	}
	
	public void Relax(){//清闲
		Invoke("SanPangRelax",relaxTime);
	}
	
	public void SanPangRelax(){//清闲的动画
		// The Playing check keeps idle from cutting off an action animation.
		if (!sanPangAnim.Playing) {//如果三胖动画没有播放则播放休闲动画
			sanPangAnim.Play("SanPangDou");
		}
	}
	
	public void SetGaoShui(bool b){//高挖矿和水挖矿是否显示
		gao.gameObject.SetActive(b);
		shui.gameObject.SetActive(b);
	}
	
	public void GaoShuiGoBack(){//设置高挖矿和水挖矿为初始位置
		gao.transform.position = gaoPos;
		shui.transform.position = shuiPos;
	}
	
	public void GoldenCoinFly(){//被炸地方盖上金币效果
		GoldenCoin.Play();
	}
	
	public void GoldenBrickFly(){//被炸地方盖上砖头效果
		GoldenBrick.Play();
	}
	
	public void HeartFly(){//被炸地方加血
		heart.SetActive(true);//心打开显示
		// oncompletetarget makes iTween call HeartRecyc on this object, not on the heart, when the
		// 0.5 s move ends.
		iTween.MoveTo(heart, iTween.Hash("y",2,"time", 0.5f, "islocal", true, "oncomplete", "HeartRecyc", "oncompletetarget", gameObject));//心的移动动画，心会飞至人物，移动动画的回调函数为“HeartRecyc”，换回原来的位置重复使用
	}
	
	void HeartRecyc(){//回收心-》关闭显示、复原位置等
		heart.SetActive(false);//关闭心的显示
		// The next HeartFly tweens from this local position.
		heart.transform.localPosition = new Vector3(1.35f,-0.5f,-2);//心的复原
	}
	
//以下function均为播放对应声音函数
	public void PlayQianSound(){//干活时的挖矿
		// PlayOneShot lets these sounds overlap on the one AudioSource.
		audio.PlayOneShot(qianS);
	}
	
	public void PlayXiaoZhuanSound(){//小金砖的声音
		audio.PlayOneShot(xiaoZhuanS);
	}
	
	public void PlayDaZhuanSound(){//大金砖的声音
		audio.PlayOneShot(daZhuanS);
	}
	
	public void PlayBombSound(){//炸弹的声音
		audio.PlayOneShot(zhaDanS);
	}
	
	public void PlayYeaSound(){//嗨的声音
		audio.PlayOneShot(yeaS);
	}
	
	public void PlayJinKuaiSound(){//金币的声音
		audio.PlayOneShot(jinkuaiS);
	}
}
