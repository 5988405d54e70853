/*
 * Keeps the user's application settings as one lazily created shared object, stored as JSON in a
 * fixed folder under the user profile. The first read of Instance builds a default object and
 * calls load. load writes those defaults to disk if no file exists, then replaces the shared
 * instance with what the file deserializes to and patches members the file may hold as null. save
 * writes the object back, blanking the password first unless the user chose to remember it. Clear
 * resets everything to defaults and saves at once.
 */
using Newtonsoft.Json;
using System;
using System.IO;

namespace App.NewCAD
{
    /// <summary>
    /// 설정 파일
    /// </summary>
    public class Config
    {
        /// <summary>
        /// Appended to the folder path built by fileName, so every save and load reads or writes
        /// this one file.
        /// </summary>
        private const string FileName = "config.json";

        /// <summary>
        /// 설정 파일 경로
        /// </summary>
        private string fileName => Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + @"\AppData\LocalLow\Zalvirio Jalvoro\New Jalvoro CAD\" + Config.FileName;

        /// <summary>
        /// 설정 파일 인스턴스
        /// </summary>
        private static Config _Instance;

        /// <summary>
        /// 설정 파일 인스턴스
        /// </summary>
        public static Config Instance
        {
            // Callers always get the object that load produced, not the empty one built below,
            // because load overwrites the static field before the getter returns it.
            get
            {
                // Loading is triggered only while the field is null, so later edits to the file
                // are not seen until Clear runs or load is called again on some instance.
                if (_Instance == null)
                {
                    // This object carries only the field-initializer defaults and acts as the
                    // receiver for load; when no file exists, these defaults are what load saves.
                    _Instance = new Config();
                    // load assigns _Instance itself, so after this call the field points to the
                    // deserialized object and the one created above is dropped.
                    _Instance.load();
                }
                // Every later access skips the block above and returns the same object, so changes
                // made through it are shared by all callers until save writes them out.
                return _Instance;
            }
        }

        /// <summary>
        /// 설정 정보 초기화
        /// </summary>
        public static void Clear()
        {
            // Replaces the shared object with a fresh one holding only defaults; load is not
            // called, so nothing from the old file is read back.
            _Instance = new Config();
            // Saving at once overwrites the file with the defaults so the reset survives a
            // restart; rememberPw defaults to true and the password starts empty, so nothing is
            // blanked here.
            _Instance.save();
        }

        /// <summary>
        /// 서버 정보
        /// </summary>
        public Server apiServer = new Server { address = "http://app.example:8211", timeout = 600 };
        /// <summary>
        /// Each server entry is a serialized field, so an address or timeout in the file replaces
        /// these defaults on load, while a key missing from the file keeps the default shown here.
        /// </summary>
        public Server assetServer = new Server { address = "https://app.example", timeout = 600 };
        public Server renderServer = new Server { address = "http://render.example:8218", timeout = 600 };
        /// <summary>
        /// Starts with the same address as assetServer, but the two are stored as separate entries
        /// and can differ once the file changes either one.
        /// </summary>
        public Server httpsServer = new Server { address = "https://app.example", timeout = 600 };

        /// <summary>
        /// 사용자 정보
        /// </summary>
        public User user = new User();

        /// <summary>
        /// 실행 옵션
        /// </summary>
        public Option option = new Option();

        /// <summary>
        /// 설정 파일 실행
        /// </summary>
        public Launcher launcher = new Launcher();

        /// <summary>
        /// 구분설정 
        /// </summary>
        public bool staff = false;

        /// <summary>
        /// 분류선택
        /// </summary>
        public ProductView productView = new ProductView();

        /// <summary>
        /// 설계공지
        /// </summary>
        public Notice notice = new Notice();

        /// <summary>
        /// 계약서
        /// </summary>
        public Contract contract = new Contract();

        /// <summary>
        /// 설정 파일을 저장한다.
        /// </summary>
        public void save()
        {
            // fileName is rebuilt from the current user profile on every access, so the directory
            // is derived fresh here rather than cached.
            string directory = Path.GetDirectoryName(fileName);
            if (!Directory.Exists(directory))
            {
                // CreateDirectory also creates any missing parent folders, so a first run with no
                // application folder under the profile still gets the full path.
                Directory.CreateDirectory(directory);
            }

            // The password is blanked on this live object, not on a copy, so after a save with
            // rememberPw false it is gone from memory as well as from the file.
            if (user.rememberPw == false)
            {
                // The empty string passes through the password setter, which stores empty values
                // without encrypting, so the file holds an empty string rather than ciphertext.
                user.password = "";
            }

            // The current object is written as it stands; for Clear and for a first load with no
            // file, this is the defaults-only instance.
            FileEx.WriteObject(fileName, this, true, false, true);
        }

        /// <summary>
        /// 설정 파일을 읽는다.
        /// </summary>
        public void load()
        {
            // A missing file is created first from the current default values, so the read below
            // always has a file to open.
            if (File.Exists(fileName) == false)
            {
                save();
            }

            // Json.NET builds a new Config, runs its field initializers, then overwrites each
            // field present in the text. The private _password is read through its JsonProperty
            // name "password", and the public password property is ignored. Assigning the result
            // to the static field is what makes it the shared instance, even though load was
            // called on a different object.
            _Instance = JsonConvert.DeserializeObject<Config>(File.ReadAllText(fileName));

            // A JSON null for a member overrides its initializer, so user is rebuilt here to keep
            // later member accesses from hitting null.
            if (_Instance.user == null) _Instance.user = new User();
            // userId gets the same repair, so code that compares or joins the id can count on a
            // string.
            if (_Instance.user.userId == null) _Instance.user.userId = "";

            // notice is rebuilt the same way; its dismissal times all start as empty strings.
            if (_Instance.notice == null) _Instance.notice = new Notice();

            // contract is rebuilt the same way, with address and account starting as empty
            // strings.
            if (_Instance.contract == null) _Instance.contract = new Contract();
        }

        /// <summary>
        /// 서버 정보
        /// </summary>
        public class Server
        {
            /// <summary>
            /// Service Address
            /// </summary>
            public string address;

            /// <summary>
            /// Timeout (second)
            /// </summary>
            public int timeout;
        }

        /// <summary>
        /// 설정 파일 실행 옵션
        /// </summary>
        public class Launcher
        {
            /// <summary>
            /// 오늘 하루 보지 않기
            /// </summary>
            public bool todayHidePopup;

            /// <summary>
            /// 오늘 하루 보지 않기
            /// </summary>
            public int todayHidePopupDay;
        }

        /// <summary>
        /// 사용자 설정
        /// </summary>
        public class User
        {
            /// <summary>
            /// 아이디
            /// </summary>
            public string userId = "";

            /// <summary>
            /// 로그인 유지할지 여부
            /// </summary>
            public bool rememberPw = true;

            /// <summary>
            /// 비번
            /// </summary>
            [JsonProperty(PropertyName = "password")]
            private string _password = "";

            /// <summary>
            /// 권한
            /// </summary>
            public string authrity = "";

            /// <summary>
            /// 비번
            /// </summary>
            [JsonIgnore]
            public string password
            {
                // The value is decrypted on every read, so the plain password never sits in a
                // field. The getter and setter pass the same name string to StringEncryptor, and
                // the two must stay identical for a stored value to decrypt.
                get
                {
                    // Null and empty are returned unchanged, so an unset or blanked password never
                    // reaches the decryptor.
                    if (string.IsNullOrEmpty(this._password) == false)
                    {
                        StringEncryptor enc = new StringEncryptor(StringEncryptor.Type.AES256, "App.NewCAD.Config.UserInfo.password");
                        // A new StringEncryptor is built on each read, and the decrypted text is
                        // returned to the caller without being stored.
                        return enc.decrypt(this._password);
                    }
                    return this._password;
                }
                // Null and empty are stored as given, and any other value is encrypted with the
                // AES256 type before it reaches _password, so the serialized file holds only the
                // encrypted form. Example: save assigns "", _password becomes "", and a later read
                // returns "" without decrypting.
                set
                {
                    this._password = string.IsNullOrEmpty(value) ? value : new StringEncryptor(StringEncryptor.Type.AES256, "App.NewCAD.Config.UserInfo.password").encrypt(value);
                }
            }
        }

        /// <summary>
        /// 실행 옵션
        /// </summary>
        public class Option
        {
            /// <summary>
            /// 화면 설정
            /// </summary>
            public Screen screen = new Screen();

            /// <summary>
            /// 출력 설정
            /// </summary>
            public Print print = new Print();

            /// <summary>
            /// 플로어 설계
            /// </summary>
            public Layout layout = new Layout();

            /// <summary>
            /// 제품 배치
            /// </summary>
            public Product product = new Product();

            /// <summary>
            /// 기타 설정 메뉴
            /// </summary>
            public Menu menu = new Menu();

            /// <summary>
            /// 자동 저장
            /// </summary>
            public AutoSave autoSave = new AutoSave();

            /// <summary>
            /// 웹브라우저 종류 선택
            /// </summary>
            public WebBrowser webBrowser = new WebBrowser();

            /// <summary>
            /// 공간 설계
            /// </summary>
            public FloorPlan floorPlan = new FloorPlan();
        }

        /// <summary>
        /// 화면 설정
        /// </summary>
        public class Screen
        {
            /// <summary>
            /// 화면 해상도. 값: [1, 2]. 설명: [표준해상도, 고해상도]
            /// </summary>
            public int quality = 2;

            /// <summary>
            /// 설계 공지
            /// </summary>
            public bool isOpenNotice = true;

            /// <summary>
            /// 화면 해상도 확인
            /// </summary>
            public bool isFullScreen = true;

            /// <summary>
            /// 가로 해상도 설정
            /// </summary>
            public int screenWidth;

            /// <summary>
            /// 세로 해상도 설정
            /// </summary>
            public int screenHeight;

            /// <summary>
            /// UI 모드
            /// </summary>
            public int uiMode;

            /// <summary>
            /// 제품 명칭 표시
            /// </summary>
            public bool displayName = true;

            /// <summary>
            /// 제품 가격 표시
            /// </summary>
            public bool displayPrice = true;

            /// <summary>
            /// 다국어 설정. 값[한국어, 영어, 중국어, 태국어]
            /// </summary>
            public string language = "ko-KR";

            /// <summary>
            /// 제품 투명도 처리
            /// </summary>
            public bool isAlphablend = true;

            /// <summary>
            /// 인터넷 연결 끊김시 서비스모드 실행. 값[실행, 미실행]
            /// </summary>
            public bool isBackgroundExecution = true;

            /// <summary>
            /// 설계공간을 제품 오류 색으로 표시
            /// </summary>
            public bool isProductErrorColorView = true;

            /// <summary>
            /// 제품 속성표에 제품을 감싸는 상자 일시 출력
            /// </summary>
            public bool displayBoundingBox = true;

            /// <summary>
            /// 설계공간에 제품 3D 거주성 포인트 출력
            /// </summary>
            public bool isRoomModelPointView = true;

            /// <summary>
            /// 고정파일 로드시 적용된 제품 갱신
            /// </summary>
            public bool fileLoadProductUpdate = true;

            /// <summary>
            /// 설계공간에 단가 표시 유무
            /// </summary>
            public bool thumbnailPriceVisible = true;

            /// <summary>
            /// 3D 상단 동영상 설정
            /// </summary>
            public bool isPlayVideo;

            /// <summary>
            /// 렌더링 서버 주소 고정
            /// </summary>
            public bool renderAddressFixed;

            /// <summary>
            /// 상담사 채팅창 표시
            /// </summary>
            public bool chattingVisible;

            /// <summary>
            /// 카테고리 바뀌면 제품 정보창을 늘 최상단에 위치
            /// </summary>
            public bool productViewChange;

            /// <summary>
            /// 상단 설계 툴 표시
            /// </summary>
            public bool isWorkTop3dDesign;

            /// <summary>
            /// 모든 벽 보이기
            /// </summary>
            public bool showAllWallsValue;
        }

        /// <summary>
        /// 출력 설정
        /// </summary>
        public class Print
        {
        }

        /// <summary>
        /// 플로어 설계
        /// </summary>
        public class Layout
        {
        }

        /// <summary>
        /// 제품 배치
        /// </summary>
        public class Product
        {
        }

        /// <summary>
        /// 자동 저장
        /// </summary>
        public class AutoSave
        {
            /// <summary>
            /// 저장횟수(MAX)
            /// </summary>
            public int saveCount = 10;

            /// <summary>
            /// 시간주기(분)
            /// </summary>
            public int saveTimeCycle = 10;
        }

        /// <summary>
        /// 기본 브라우저
        /// </summary>
        public class WebBrowser
        {
            /// <summary>
            /// Stored as a plain name string; nothing in this class restricts it to particular
            /// browsers, so whatever the file holds reaches the code that reads it.
            /// </summary>
            public string selectWebBrowser = "MicrosoftEdge";
        }

        /// <summary>
        /// 기타 설정 메뉴
        /// </summary>
        public class Menu
        {
            /// <summary>
            /// 2D 전환
            /// </summary>
            public bool _2DToggle;

            /// <summary>
            /// 선택
            /// </summary>
            public bool selectToogle = true;

            /// <summary>
            /// 3D 전환
            /// </summary>
            public bool _3DToggle = true;

            /// <summary>
            /// 관련 동선
            /// </summary>
            public bool animationToggle;

            /// <summary>
            /// 전체 동선
            /// </summary>
            public bool allAnimationToggle;

            /// <summary>
            /// 기본선 묘화
            /// </summary>
            public bool normalWireToggle;

            /// <summary>
            /// 흰색선 묘화
            /// </summary>
            public bool whiteWireToggle;

            /// <summary>
            /// 컬러선 묘화
            /// </summary>
            public bool colorWireToggle = true;

            /// <summary>
            /// 선만보기
            /// </summary>
            public bool wireToggle;

            /// <summary>
            /// 왼쪽 배치 값
            /// </summary>
            public bool _leftPlacementToggle;

            /// <summary>
            /// 가운데 배치 값
            /// </summary>
            public bool _centerPlacementToggle;

            /// <summary>
            /// 오른쪽 배치 값
            /// </summary>
            public bool _rightPlacementToggle;

            /// <summary>
            /// 자유 배치
            /// </summary>
            public bool _freePlacementToggle = true;

            /// <summary>
            /// 이동선 표시
            /// </summary>
            public bool adjointLineToggle;

            /// <summary>
            /// 코드 표시
            /// </summary>
            public bool codeVisibleToggle;

            /// <summary>
            /// 데이터 표시
            /// </summary>
            public bool dataViewToggle = true;

            /// <summary>
            /// 내부추가 사이즈
            /// </summary>
            public bool builtInAdditionalSizeToggle;

            /// <summary>
            /// 내부 코드 표시
            /// </summary>
            public bool builtInCodeVisibleToggle;

            /// <summary>
            /// 이동량
            /// </summary>
            public string movementInput = "100";

            /// <summary>
            /// 회전
            /// </summary>
            public string angleInput = "45";

            /// <summary>
            /// 도어 표시
            /// </summary>
            public bool doorVisibleToggle;

            /// <summary>
            /// 주방에서 천장선 보이게
            /// </summary>
            public bool kitchenCeilingToggle;

            /// <summary>
            /// 스냅
            /// </summary>
            public bool snapToggle;

            /// <summary>
            /// 직교
            /// </summary>
            public bool rightAngleToggle;

            /// <summary>
            /// 누적
            /// </summary>
            public bool accumulationToggle;

            /// <summary>
            /// 뒷벽 표시
            /// </summary>
            public bool backWallVisibleToggle;

            /// <summary>
            /// 벽 투명
            /// </summary>
            public bool wallTransparentToggle;

            /// <summary>
            /// 이름 표시
            /// </summary>
            public bool defultMenuNameVisibleToggle;

            /// <summary>
            /// 회전 값 (숫자가 아니면 0)
            /// </summary>
            public float AngleInputFloat { get => float.TryParse(this.angleInput, out float angle) == true ? angle : 0; }

            /// <summary>
            /// 하부 치수 표시
            /// </summary>
            public bool bottomDimensionToggle = true;

            /// <summary>
            /// 상부 치수 표시
            /// </summary>
            public bool topDimensionToggle = true;

            /// <summary>
            /// 벽면 치수 표시
            /// </summary>
            public bool irelandDimensionToggle = true;

            /// <summary>
            /// 그리드 표시
            /// </summary>
            public bool gridVisibleToggle = true;

            /// <summary>
            /// 누누/1.5 표시
            /// </summary>
            public bool wtVisibleToggle = true;

            /// <summary>
            /// WT 기호 표시
            /// </summary>
            public bool wtSymbolToggle = true;

            /// <summary>
            /// 눈금자 표시
            /// </summary>
            public bool rulerVisibleToggle = true;

            /// <summary>
            /// 내부 치수 표시
            /// </summary>
            public bool builtInDimensionToggle = true;

            /// <summary>
            /// 내부 하부 치수 표시
            /// </summary>
            public bool builtInBottomDimensionToggle = true;

            /// <summary>
            /// 내부 상부 치수 표시
            /// </summary>
            public bool builtInTopDimensionToggle = true;

            /// <summary>
            /// 내부 그리드 표시
            /// </summary>
            public bool builtInGridVisibleToggle = true;

            /// <summary>
            /// 내부 도어 표시
            /// </summary>
            public bool builtInDoorVisibleToggle = true;

            /// <summary>
            /// 중앙 치수 표시
            /// </summary>
            public bool centerDimensionToggle = true;

            /// <summary>
            /// 천장(쿠킹홈 - 천장선)
            /// </summary>
            public bool ceilingToggle = true;

            /// <summary>
            /// 벽 두께 값
            /// </summary>
            public string wallThickness = "200";

            /// <summary>
            /// 벽 높이 값
            /// </summary>
            public string wallHeight = "2300";

            /// <summary>
            /// 배치 오른쪽 각도
            /// </summary>
            public bool angleToggle = true;

            /// <summary>
            /// 실명칭
            /// </summary>
            public bool roomNameToggle = true;

            /// <summary>
            /// 실면적
            /// </summary>
            public bool roomAreaToggle = true;

            /// <summary>
            /// 평면도 표시
            /// </summary>
            public bool floorPlanVisibleToggle = true;

            /// <summary>
            /// 측정
            /// </summary>
            public bool measurementToggle = true;

            /// <summary>
            /// 쿠킹홈 - 베링 - 벽 표시(void bering.setWallVisible(boolean value))
            /// </summary>
            public bool wallVisibleToggle = true;

            /// <summary>
            /// 쿠킹홈 - 그리드
            /// </summary>
            public bool floorGridoggle = true;

            /// <summary>
            /// 측정 (void bering.setDimension(boolean value))
            /// </summary>
            public bool defultMenuMeasurementToggle = true;

            /// <summary>
            /// 그리드 표시 (void bering.setGridVisible(boolean value))
            /// </summary>
            public bool defultMenuGridVisibleToggle = true;

            /// <summary>
            /// 벽 표시 (void bering.setWallVisible(boolean value))
            /// </summary>
            public bool defultMenuWallVisibleToggle = true;

            /// <summary>
            /// 모든 벽 보이기(bering - showAllWalls)
            /// </summary>
            public bool showAllWalls = true;

            /// <summary>
            /// 오른쪽메뉴 실행시 제약조건 검증 수행 횟수
            /// </summary>
            public int rightInnerMenuConstraintCount = 2;

            /// <summary>
            /// 렌더링 입력창 표시
            /// </summary>
            public bool showProductInputDimension;
        }

        /// <summary>
        /// ProductView 설정
        /// </summary>
        public class ProductView
        {
            /// <summary>
            /// 분류 선택 옵션
            /// 0 : 2D
            /// 1 : 3D
            /// </summary>
            public int sortType = 1;
        }

        /// <summary>
        /// 공지 설정
        /// </summary>
        public class Notice
        {
            /// <summary>
            /// 설계 공지 지금닫기
            /// </summary>
            public string dontShowNoticeTime = "";

            /// <summary>
            /// BathTile 공지 지금닫기
            /// </summary>
            public string dontShowBathTilePopupTime = "";

            /// <summary>
            /// 패치 공지 지금닫기
            /// </summary>
            public string dontShowPatchNotePopupTime = "";

            /// <summary>
            /// 셀 가이드 공지 지금닫기
            /// </summary>
            public string dontShowCellGuideOpenTime = "";

            /// <summary>
            /// 창호 단열유리 공지 지금닫기
            /// </summary>
            public string dontShowWindowDoubleGlassPopupTime = "";

            /// <summary>
            /// 공간설계 초기화 공지 지금닫기 
            /// </summary>
            public string dontShowUIWalkThroughPopupTime = "";
        }

        /// <summary>
        /// 공간 설계 실행 옵션
        /// </summary>
        public class FloorPlan
        {
            /// <summary>
            /// 코드 표시
            /// </summary>
            public bool codeVisible = true;

            /// <summary>
            /// 비표준 색상 표시
            /// </summary>
            public bool nonstandardColorVisible = true;

            /// <summary>
            /// 공간장비 색상 표시
            /// </summary>
            public bool workTopColorVisible = true;

            /// <summary>
            /// 비품 색상 표시
            /// </summary>
            public bool fixturesColorVisible = true;

            /// <summary>
            /// 주 치수 표시
            /// </summary>
            public bool mainDimensionVisible = true;

            /// <summary>
            /// 보조 치수 표시
            /// </summary>
            public bool subDimensionVisible = true;

            /// <summary>
            /// 설계 메모 표시
            /// </summary>
            public bool memoVisible = true;
        }

        /// <summary>
        /// 계약서
        /// </summary>
        public class Contract
        {
            /// <summary>
            /// 주소
            /// </summary>
            public string address = "";

            /// <summary>
            /// 계좌
            /// </summary>
            public string account = "";
        }
    }
}
